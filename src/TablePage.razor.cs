/*
 * Renders the documentation page for a data table: a page header, then a playground that gets a
 * live preview, a showcase, code snippets and property-inspector groups. OnInitialized builds the
 * inspector groups from the current field values and then calls UpdateSnippets. Each inspector
 * edit arrives in HandleUpdate, which sets the matching field and regenerates the snippets. The
 * preview fragment reads those same fields each time it renders, so the live table and the
 * generated markup come from one shared state. The sample rows in _items feed both the live
 * preview and the default usage example.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using BrinoRex.App.Components;
using BrinoRex.Workbench.Components;
using PropertyResultGroup = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup;
using PropertyType = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType;
using PropertyUpdateArgs = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs;


namespace BrinoRex.Workbench.Pages;

[Route("/components/SxTable")]
public class TablePage : ComponentBase
{
    /// <summary>
    /// The render tree is built by hand. Each sequence number is a constant literal, so the
    /// renderer can match frames between renders. The nested fragments keep counting upward (7, 12,
    /// …) instead of restarting, so no two frames in the page share a number.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxPageHeader>(0);
        __builder.AddComponentParameter(1, "Title", "SxTable 表格");
        __builder.AddComponentParameter(2, "Description", "用于展示结构化数据，支持列排序与模板渲染。");
        __builder.CloseComponent();

        __builder.OpenComponent<SxSection>(3);
        __builder.AddComponentParameter(4, "GutterSize", ControlSize.None);
        __builder.AddComponentParameter(5, "Fill", true);
        __builder.AddComponentParameter(6, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(7);
            section.AddComponentParameter(8, "Fill", true);
            section.AddComponentParameter(9, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(10, "EnableSafeArea", false);
            section.AddComponentParameter(11, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(12);
                box.AddComponentParameter(13, "ComponentName", "SxTable");
                // Showcase and BlazorPreview are passed as fragments and run when the playground
                // renders them. The snippet strings are passed by value at this render, so
                // HandleUpdate must set the fields before the next render.
                box.AddComponentParameter(14, "Showcase", RenderShowcase);
                box.AddComponentParameter(15, "BlazorPreview", RenderBlazor);
                box.AddComponentParameter(16, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(17, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(18, "CurrentCode", _currentCode);
                box.AddComponentParameter(19, "CodeLanguage", _codeLang);
                box.AddComponentParameter(20, "InspectorGroups", _inspectorGroups);
                // The callback is bound to this page. When HandleUpdate returns, Blazor re-renders
                // the page, which pushes the new snippets and preview down to the playground.
                box.AddComponentParameter(21, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // Each inspector Value is copied from its field once, here. This list is never rebuilt
        // afterwards, so after the first edit the inspector, not this list, holds the value shown.
        // AdditionalAttributes is read-only and has no case in HandleUpdate.
        _inspectorGroups = new()
        {
            new()
            {
                Title = "表格配置",
                Properties = new()
                {
                    new() { Id = "showHover", Label = "悬停高亮 (ShowHover)", Type = PropertyType.Boolean, Value = _showHover }
                }
            },
            new()
            {
                Title = "基础属性 (继承)",
                Properties = new()
                {
                    new() { Id = "id", Label = "Id", Type = PropertyType.Text, Value = _id },
                    new() { Id = "class", Label = "Class", Type = PropertyType.Text, Value = _class },
                    new() { Id = "style", Label = "Style", Type = PropertyType.Text, Value = _style },
                    new() { Id = "title", Label = "Title", Type = PropertyType.Text, Value = _title },
                    new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = PropertyType.Text, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };

        // Fills _currentCode before the first render, so the playground never shows an empty code
        // pane for the default settings.
        UpdateSnippets();
    }

    private void HandleUpdate(PropertyUpdateArgs args)
    {
        // Ids that no case handles, such as additionalAttributes, leave all fields as they were.
        // The snippets are still regenerated, with the same result.
        switch (args.Id)
        {
            // A null value falls back to true, the page's default. The cast expects the inspector
            // to send a bool for a Boolean property.
            case "showHover": _showHover = (bool)(args.Value ?? true); break;
            // A null value becomes an empty string. UpdateSnippets reads an empty string as "leave
            // this attribute out", so clearing the field removes Id from the generated code.
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }

        UpdateSnippets();
    }

    /// <summary>
    /// One list instance serves as Items for both the live preview and the default example. The
    /// Inactive row (Bob) is the only one that gets the Neutral tag.
    /// </summary>
    private readonly List<TestData> _items = new()
    {
        new() { Id = 1, Name = "Alice", Role = "Admin", Status = "Active" },
        new() { Id = 2, Name = "Bob", Role = "User", Status = "Inactive" },
        new() { Id = 3, Name = "Charlie", Role = "Editor", Status = "Active" },
        new() { Id = 4, Name = "David", Role = "User", Status = "Active" }
    };

    /// <summary>
    /// UpdateSnippets writes ShowHover only when this is false, so true is treated as the baseline
    /// that needs no attribute.
    /// </summary>
    private bool _showHover = true;
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    private List<PropertyResultGroup> _inspectorGroups = new();
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";
    /// <summary>
    /// Nothing in this page changes this value, so the current-code pane is always labelled razor.
    /// </summary>
    private string _codeLang = "razor";

    /// <summary>
    /// The getter returns a new fragment on each access. Because the lambda reads _showHover, _id,
    /// _class, _style and _title when it runs, every render shows the latest inspector values. Its
    /// sequence numbers (22–53) carry on from BuildRenderTree.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<SxArtboard>(22);
        __builder.AddComponentParameter(23, "ContentMode", ArtboardContentMode.Center);
        __builder.AddComponentParameter(24, "ChildContent", (RenderFragment)(artboard =>
        {
            artboard.OpenElement(25, "div");
            artboard.AddAttribute(26, "class", "sx-table-preview");
            artboard.OpenComponent<SxTable<TestData>>(27);
            artboard.AddComponentParameter(28, "Items", (IEnumerable<TestData>)_items);
            artboard.AddComponentParameter(29, "ShowHover", _showHover);
            // Empty strings are passed to the table as they are. Only the generated code leaves
            // empty values out.
            artboard.AddComponentParameter(30, "Id", _id);
            artboard.AddComponentParameter(31, "Class", _class);
            artboard.AddComponentParameter(32, "Style", _style);
            artboard.AddComponentParameter(33, "Title", _title);
            // The ID and name columns bind by property name through Field and allow sorting. The
            // role column binds but does not sort. The status column has a template instead.
            artboard.AddComponentParameter(34, "ChildContent", (RenderFragment)(columns =>
            {
                columns.OpenComponent<SxTableColumn<TestData>>(35);
                columns.AddComponentParameter(36, "Title", "ID");
                columns.AddComponentParameter(37, "Field", "Id");
                columns.AddComponentParameter(38, "Sortable", true);
                columns.AddComponentParameter(39, "Width", "80px");
                columns.CloseComponent();

                columns.OpenComponent<SxTableColumn<TestData>>(40);
                columns.AddComponentParameter(41, "Title", "姓名");
                columns.AddComponentParameter(42, "Field", "Name");
                columns.AddComponentParameter(43, "Sortable", true);
                columns.CloseComponent();

                columns.OpenComponent<SxTableColumn<TestData>>(44);
                columns.AddComponentParameter(45, "Title", "角色");
                columns.AddComponentParameter(46, "Field", "Role");
                columns.CloseComponent();

                columns.OpenComponent<SxTableColumn<TestData>>(47);
                columns.AddComponentParameter(48, "Title", "状态");
                // The template receives each row. A Status equal to "Active" gives a Brand tag,
                // and any other text, such as "Inactive", gives Neutral. The status text becomes
                // the tag's content.
                columns.AddComponentParameter(49, "ChildContent", (RenderFragment<TestData>)(item => cell =>
                {
                    cell.OpenComponent<SxTag>(50);
                    cell.AddComponentParameter(51, "Appearance", item.Status == "Active" ? TagAppearance.Brand : TagAppearance.Neutral);
                    cell.AddComponentParameter(52, "ChildContent", (RenderFragment)(tag =>
                    {
                        tag.AddContent(53, item.Status);
                    }));
                    cell.CloseComponent();
                }));
                columns.CloseComponent();
            }));
            artboard.CloseComponent();
            artboard.CloseElement();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Holds one scenario that pairs the rendered RenderDefault fragment with its source text in
    /// _defaultCode.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(54);
        __builder.AddComponentParameter(55, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(56, "Gap", ControlSize.Medium);
        __builder.AddComponentParameter(57, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<WorkbenchScenarioGroup>(58);
            stack.AddComponentParameter(59, "Title", "默认用法");
            stack.AddComponentParameter(60, "Effect", RenderDefault);
            stack.AddComponentParameter(61, "Code", _defaultCode);
            stack.AddComponentParameter(62, "Language", "razor");
            stack.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Fixed example that ignores the inspector fields. It has three columns (no role) and sets
    /// only Items, so it matches the static _defaultCode text.
    /// </summary>
    private RenderFragment RenderDefault => __builder =>
    {
        __builder.OpenElement(63, "div");
        __builder.AddAttribute(64, "class", "sx-table-preview");
        __builder.OpenComponent<SxTable<TestData>>(65);
        __builder.AddComponentParameter(66, "Items", (IEnumerable<TestData>)_items);
        __builder.AddComponentParameter(67, "ChildContent", (RenderFragment)(columns =>
        {
            columns.OpenComponent<SxTableColumn<TestData>>(68);
            columns.AddComponentParameter(69, "Title", "ID");
            columns.AddComponentParameter(70, "Field", "Id");
            columns.AddComponentParameter(71, "Sortable", true);
            columns.CloseComponent();

            columns.OpenComponent<SxTableColumn<TestData>>(72);
            columns.AddComponentParameter(73, "Title", "姓名");
            columns.AddComponentParameter(74, "Field", "Name");
            columns.CloseComponent();

            columns.OpenComponent<SxTableColumn<TestData>>(75);
            columns.AddComponentParameter(76, "Title", "状态");
            columns.AddComponentParameter(77, "ChildContent", (RenderFragment<TestData>)(item => cell =>
            {
                cell.OpenComponent<SxTag>(78);
                cell.AddComponentParameter(79, "Appearance", item.Status == "Active" ? TagAppearance.Brand : TagAppearance.Neutral);
                cell.AddComponentParameter(80, "ChildContent", (RenderFragment)(tag =>
                {
                    tag.AddContent(81, item.Status);
                }));
                cell.CloseComponent();
            }));
            columns.CloseComponent();
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Verbatim string, so doubled quotes stand for single quotes in the output. Trim removes the
    /// newline that follows the opening quote.
    /// </summary>
    private readonly string _defaultCode = @"
<SxTable TItem=""TestData"" Items=""_items"">
    <SxTableColumn TItem=""TestData"" Title=""ID"" Field=""Id"" Sortable=""true"" />
    <SxTableColumn TItem=""TestData"" Title=""姓名"" Field=""Name"" />
    <SxTableColumn TItem=""TestData"" Title=""状态"">
        <ChildContent Context=""item"">
            <SxTag Appearance=""@(item.Status == ""Active"" ? TagAppearance.Brand : TagAppearance.Neutral)"">
                @item.Status
            </SxTag>
        </ChildContent>
    </SxTableColumn>
</SxTable>".Trim();

    /// <summary>
    /// Rebuilds all three snippet strings from the current fields. The HTML and config texts are
    /// constant, and only _currentCode varies.
    /// </summary>
    private void UpdateSnippets()
    {
        _htmlSnippet = "<!-- HTML preview not available for SxTable -->";
        _configSnippet = "No additional config preview.";
        
        // Each fragment is empty or starts with a space, so joining them never leaves stray
        // spaces. For example, _showHover false, _id "t1" and the rest empty give
        // ShowHover="false" Id="t1".
        var showHoverAttr = _showHover ? "" : " ShowHover=\"false\"";
        var idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var styleAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // Only the opening tag reflects the inspector. The two column lines are fixed and list
        // neither the sortable flag nor the role and status columns.
        _currentCode = $"<SxTable TItem=\"TestData\" Items=\"_items\"{showHoverAttr}{idAttr}{classAttr}{styleAttr}{titleAttr}>\n" +
                       "    <SxTableColumn TItem=\"TestData\" Title=\"ID\" Field=\"Id\" />\n" +
                       "    <SxTableColumn TItem=\"TestData\" Title=\"姓名\" Field=\"Name\" />\n" +
                       "</SxTable>";
    }

    /// <summary>
    /// Row type for the sample data. The column Field values "Id" and "Name" name these properties,
    /// so renaming a property without changing those strings breaks the binding.
    /// </summary>
    private class TestData
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public string Role { get; set; } = "";
        public string Status { get; set; } = "";
    }
}

/*
 * Builds a list-component demo page in code: a page header, then a playground that receives a live
 * preview, a fixed showcase, a generated code string and two groups of editable properties.
 * OnInitialized fills the property groups from the backing fields and builds the first code
 * string. Each edit from the playground arrives in HandleUpdate, which writes one field and
 * rebuilds that string. RenderBlazor reads the same fields every time it runs, so the preview and
 * the code string always follow the same state.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Workbench.Components;
using BrinoRex.Blazor.Components;
using static BrinoRex.Blazor.Components.SxPropertyInspector;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxList")]
public class ListPage : ComponentBase
{
    /// <summary>
    /// These four fields drive the first preview item and the generated code, and their starting
    /// values become the inspector's initial values.
    /// </summary>
    private string _title = "主标题";
    private string _secondary = "描述文本";
    private string _icon = "star";
    private bool _clickable = true;

    /// <summary>
    /// UpdateSnippets leaves an attribute out of the code string while its field is empty, but the
    /// preview still passes these fields to SxList as empty strings.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _titleAttr = "";

    /// <summary>
    /// OnInitialized replaces this list wholesale; the initializer only keeps it non-null until
    /// then.
    /// </summary>
    private List<PropertyResultGroup> _inspectorGroups = new();
    private string _codeLang = "razor";

    /// <summary>
    /// Each render passes the fields' current values to the playground, so a change made in
    /// HandleUpdate appears on the re-render that follows the event callback.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, nameof(SxPageHeader.Title), "SxList 列表");
        builder.AddComponentParameter(2, nameof(SxPageHeader.Description), "基础列表展示组件，用于展示文本、图标与自定义内容。");
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\n\n");
        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, nameof(SxSection.GutterSize), ControlSize.None);
        builder.AddComponentParameter(6, nameof(SxSection.Fill), true);
        builder.AddAttribute(7, nameof(SxSection.ChildContent), new RenderFragment(_ =>
        {
            _.OpenComponent<SxPageBox>(8);
            _.AddComponentParameter(9, nameof(SxPageBox.Fill), true);
            _.AddComponentParameter(10, nameof(SxPageBox.PaddingSize), ControlSize.None);
            _.AddComponentParameter(11, nameof(SxPageBox.EnableSafeArea), false);
            _.AddAttribute(12, nameof(SxPageBox.ChildContent), new RenderFragment(__ =>
            {
                __.OpenComponent<SxComponentPlayground>(13);
                __.AddComponentParameter(14, nameof(SxComponentPlayground.ComponentName), "SxList");
                // RenderShowcase and RenderBlazor are expression-bodied properties, so each render
                // reads them and gets a fresh delegate.
                __.AddComponentParameter(15, nameof(SxComponentPlayground.Showcase), RenderShowcase);
                __.AddComponentParameter(16, nameof(SxComponentPlayground.BlazorPreview), RenderBlazor);
                __.AddComponentParameter(17, nameof(SxComponentPlayground.HtmlPreview), _htmlSnippet);
                __.AddComponentParameter(18, nameof(SxComponentPlayground.ConfigPreview), _configSnippet);
                __.AddComponentParameter(19, nameof(SxComponentPlayground.CurrentCode), _currentCode);
                __.AddComponentParameter(20, nameof(SxComponentPlayground.CodeLanguage), _codeLang);
                __.AddComponentParameter(21, nameof(SxComponentPlayground.InspectorGroups), _inspectorGroups);
                // Creating the callback with this as receiver makes Blazor re-render this page
                // after HandleUpdate returns.
                __.AddComponentParameter(22, nameof(SxComponentPlayground.OnPropertyUpdate), EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                __.CloseComponent();
            }));
            _.CloseComponent();
        }));
        builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // Each property Id must equal a case label in HandleUpdate, and an Id without a case, such
        // as additionalAttributes, is ignored there. The Value entries copy the fields once, so
        // they hold only the starting state.
        _inspectorGroups = new()
        {
            new PropertyResultGroup
            {
                Title = "列表项配置",
                Properties = new()
                {
                    new() { Id = "title", Label = "标题 (Text)", Value = _title },
                    new() { Id = "secondary", Label = "副标题 (SecondaryText)", Value = _secondary },
                    new() { Id = "icon", Label = "图标 (Icon)", Value = _icon },
                    new() { Id = "clickable", Label = "可点击 (OnClick)", Type = PropertyType.Checkbox, Value = _clickable }
                }
            },
            new PropertyResultGroup
            {
                Title = "基础属性 (继承)",
                Properties = new()
                {
                    new() { Id = "id", Label = "Id", Value = _id },
                    new() { Id = "class", Label = "Class", Value = _class },
                    new() { Id = "style", Label = "Style", Value = _style },
                    new() { Id = "titleAttr", Label = "Title", Value = _titleAttr },
                    new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };
        // Runs before the first render so _currentCode is already filled; without it the
        // playground would first show an empty code string.
        UpdateSnippets();
    }

    /// <summary>
    /// UpdateSnippets reassigns all three fields. It always sets _htmlSnippet to an empty string
    /// and _configSnippet to a fixed message, so only _currentCode follows the edits.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";

    private void HandleUpdate(PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // A null value becomes an empty string; for example, clearing the title gives Text=""
            // in the code.
            case "title": _title = args.Value?.ToString() ?? ""; break;
            case "secondary": _secondary = args.Value?.ToString() ?? ""; break;
            case "icon": _icon = args.Value?.ToString() ?? ""; break;
            // A null value counts as unchecked; any other value is unboxed, so the checkbox must
            // send a bool.
            case "clickable": _clickable = (bool)(args.Value ?? false); break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "titleAttr": _titleAttr = args.Value?.ToString() ?? ""; break;
        }
        
        // Runs for every Id, including ones no case matched, which leaves the code string
        // unchanged.
        UpdateSnippets();
    }
    
    /// <summary>
    /// Wraps a list in an artboard. The first item is built from the edited fields and the second
    /// item is fixed.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(0);
        builder.AddComponentParameter(1, nameof(SxArtboard.ContentMode), ArtboardContentMode.Fill);
        builder.AddAttribute(2, nameof(SxArtboard.ChildContent), new RenderFragment(_ =>
        {
            _.OpenElement(3, "div");
            _.AddAttribute(4, "class", "sx-list-preview");
            _.AddAttribute(5, "b-urok88o49p");
            _.OpenComponent<SxList>(6);
             _.AddComponentParameter(7, nameof(SxList.Id), _id);
             _.AddComponentParameter(8, nameof(SxList.Class), _class);
             _.AddComponentParameter(9, nameof(SxList.Style), _style);
             // The list's Title parameter takes _titleAttr; _title is the first item's text.
             _.AddComponentParameter(10, nameof(SxList.Title), _titleAttr);
             _.AddAttribute(11, nameof(SxList.ChildContent), new RenderFragment(__ => {
                 // Both branches build the same item and differ only in OnClick. They use separate
                 // sequence numbers, 0–4 and 11–14, so Blazor's diff treats a toggle as replacing
                 // the item rather than updating its parameters in place.
                 if (_clickable) {
                     __.OpenComponent<SxListItem>(0);
                     __.AddComponentParameter(1, nameof(SxListItem.Text), _title);
                     __.AddComponentParameter(2, nameof(SxListItem.SecondaryText), _secondary);
                     __.AddComponentParameter(3, nameof(SxListItem.Icon), _icon);
                     // The handler does nothing; the checkbox controls only whether an OnClick
                     // callback is present.
                     __.AddComponentParameter(4, nameof(SxListItem.OnClick), EventCallback.Factory.Create(this, () => { }));
                     __.CloseComponent();
                 } else {
                     __.OpenComponent<SxListItem>(11);
                     __.AddComponentParameter(12, nameof(SxListItem.Text), _title);
                     __.AddComponentParameter(13, nameof(SxListItem.SecondaryText), _secondary);
                     __.AddComponentParameter(14, nameof(SxListItem.Icon), _icon);
                     __.CloseComponent();
                 }
                // Sequence 17 lies after both branches, so this fixed item keeps a stable frame
                // whichever branch ran.
                __.OpenComponent<SxListItem>(17);
                __.AddComponentParameter(18, nameof(SxListItem.Text), "主标题 2");
                __.AddComponentParameter(19, nameof(SxListItem.SecondaryText), "描述文本 2");
                __.AddComponentParameter(20, nameof(SxListItem.Icon), "gear");
                __.CloseComponent();
             }));
             _.CloseComponent();
            _.CloseElement();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Holds a single scenario group that pairs the fixed RenderDefault output with the
    /// _defaultCode text.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, nameof(SxStack.Orientation), StackOrientation.Vertical);
        builder.AddComponentParameter(2, nameof(SxStack.Gap), ControlSize.Large);
        builder.AddAttribute(3, nameof(SxStack.ChildContent), new RenderFragment(_ =>
        {
            _.OpenComponent<WorkbenchScenarioGroup>(0);
            _.AddComponentParameter(1, nameof(WorkbenchScenarioGroup.Title), "默认用法");
            _.AddComponentParameter(2, nameof(WorkbenchScenarioGroup.Effect), RenderDefault);
            _.AddComponentParameter(3, nameof(WorkbenchScenarioGroup.Code), _defaultCode);
            _.AddComponentParameter(4, nameof(WorkbenchScenarioGroup.Language), "razor");
            _.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Renders three fixed items with no bound state, so this output never changes with the
    /// inspector.
    /// </summary>
    private RenderFragment RenderDefault => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-list-preview");
        builder.AddAttribute(2, "b-urok88o49p");
        builder.OpenComponent<SxList>(3);
        builder.AddAttribute(4, nameof(SxList.ChildContent), new RenderFragment(_ => {
            _.OpenComponent<SxListItem>(0);
            _.AddComponentParameter(1, nameof(SxListItem.Text), "邮件");
            _.AddComponentParameter(2, nameof(SxListItem.Icon), "envelope");
            _.CloseComponent();
            _.AddMarkupContent(3, "\n                ");
            _.OpenComponent<SxListItem>(4);
            _.AddComponentParameter(5, nameof(SxListItem.Text), "设置");
            _.AddComponentParameter(6, nameof(SxListItem.Icon), "gear");
            _.CloseComponent();
            _.AddMarkupContent(7, "\n                ");
            _.OpenComponent<SxListItem>(8);
            _.AddComponentParameter(9, nameof(SxListItem.Text), "关于");
            _.AddComponentParameter(10, nameof(SxListItem.Icon), "info-circle");
            _.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// The raw string literal already strips the indentation shared by its lines, and Trim removes
    /// any whitespace left at its ends.
    /// </summary>
    private readonly string _defaultCode = """
        <SxList>
            <SxListItem Text="邮件" Icon="envelope" />
            <SxListItem Text="设置" Icon="gear" />
            <SxListItem Text="关于" Icon="info-circle" />
        </SxList>
        """.Trim();

    /// <summary>
    /// Rebuilds the code string from the current fields. An empty field drops its attribute; for
    /// example, with _id "a" and the other three empty, the opening tag becomes &lt;SxList
    /// Id="a"&gt;.
    /// </summary>
    private void UpdateSnippets()
    {
        _htmlSnippet = "";
        _configSnippet = "No additional config preview.";

        // Values are inserted as typed, so a quote inside a field ends up inside the generated
        // attribute unchanged.
        var idPart = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var cssPart = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var stylePart = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var tPart = string.IsNullOrEmpty(_titleAttr) ? "" : $" Title=\"{_titleAttr}\"";

        // The item line always carries all three attributes, even when empty, and never reflects
        // _clickable, so it can differ from the preview when the item is clickable.
        _currentCode = $"<SxList{idPart}{cssPart}{stylePart}{tPart}>\n    <SxListItem Text=\"{_title}\" SecondaryText=\"{_secondary}\" Icon=\"{_icon}\" />\n</SxList>";
    }
}

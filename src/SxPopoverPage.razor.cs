/*
 * Builds a workbench page for the popover component by writing the render tree by hand: a header
 * section, then a playground whose live preview, sample code and property inspector are all driven
 * by this page's private fields. Inspector edits arrive in HandleUpdate, and the preview popover's
 * own open/close arrives in HandleOpenChanged. Each handler writes fields and then calls
 * UpdateSnippets, and the re-render that follows passes the new values down to the playground.
 * OnInitialized runs before the first render and builds the inspector groups and the first code
 * text. A showcase tab adds fixed examples for every position and for the disabled state.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxPopover")]
public class SxPopoverPage : ComponentBase
{
    /// <summary>
    /// Open state of the preview popover. It is written both by the inspector and by the popover's
    /// OpenChanged callback, then passed back as Open, which keeps the page and the component in
    /// step in both directions.
    /// </summary>
    private bool _open;
    /// <summary>
    /// Top is also the value UpdateSnippets treats as the default and leaves out of the generated
    /// code.
    /// </summary>
    private TooltipPosition _position = TooltipPosition.Top;
    /// <summary>
    /// An empty string here means "not set": UpdateSnippets emits the matching attribute only when
    /// the field is non-empty, although the preview still receives the empty value.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";
    /// <summary>
    /// Only HandleOpenChanged rewrites this text, so a change to Open made from the inspector
    /// leaves the log unchanged.
    /// </summary>
    private string _eventLog = "事件状态: 等待操作...";

    /// <summary>
    /// Filled once in OnInitialized; each item's Value is the field value at that moment.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = [];
    private string _currentCode = "";
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    /// <summary>
    /// No other assignment in this page changes this value, so the code tab is always labelled as
    /// Razor.
    /// </summary>
    private string _codeLang = "razor";

    /// <summary>
    /// The raw literal drops the indentation up to its closing quotes, and Trim removes any
    /// whitespace left at either end. The sample shows a single Top popover as the code for the
    /// whole position grid.
    /// </summary>
    private readonly string _positionsCode = """
    <SxPopover Position="TooltipPosition.Top">
        <TriggerContent>
            <SxButton>Top</SxButton>
        </TriggerContent>
        <ChildContent>
            <div>内容</div>
        </ChildContent>
    </SxPopover>
    """.Trim();

    private readonly string _disabledCode = """
    <SxPopover Disabled="true">
        <TriggerContent>
            <SxButton Disabled="true">禁用</SxButton>
        </TriggerContent>
    </SxPopover>
    """.Trim();

    /// <summary>
    /// Sequence numbers are fixed constants at each call site so Blazor's diff can match frames
    /// between renders. Each nested RenderFragment lambda writes through its own builder parameter.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxSection>(0);
        __builder.AddComponentParameter(1, "Background", "var(--sx-colorNeutralBackground2)");
        __builder.AddComponentParameter(2, "GutterSize", ControlSize.None);
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(4);
            section.AddComponentParameter(5, "PaddingSize", ControlSize.Medium);
            section.AddAttribute(6, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxTypography>(7);
                box.AddComponentParameter(8, "Variant", TypographyVariant.Title1);
                box.AddAttribute(9, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(10, "SxPopover 弹出框")));
                box.CloseComponent();
                box.OpenComponent<SxTypography>(11);
                box.AddComponentParameter(12, "Variant", TypographyVariant.Body2);
                box.AddAttribute(13, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(14, "点击触发的弹出内容容器。")));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        __builder.CloseComponent();

        __builder.OpenComponent<SxSection>(15);
        __builder.AddComponentParameter(16, "GutterSize", ControlSize.None);
        __builder.AddComponentParameter(17, "Fill", true);
        __builder.AddAttribute(18, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(19);
            section.AddComponentParameter(20, "Fill", true);
            section.AddComponentParameter(21, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(22, "EnableSafeArea", false);
            section.AddAttribute(23, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(24);
                box.AddComponentParameter(25, "ComponentName", "SxPopover");
                // Both properties are read on every render and return a fresh delegate that reads
                // the current field values only when the playground invokes it.
                box.AddComponentParameter(26, "Showcase", RenderShowcase);
                box.AddComponentParameter(27, "BlazorPreview", RenderBlazor);
                // These strings change only inside UpdateSnippets. A handler that changes a field
                // without calling it would leave the code and HTML tabs out of date.
                box.AddComponentParameter(28, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(29, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(30, "CurrentCode", _currentCode);
                box.AddComponentParameter(31, "CodeLanguage", _codeLang);
                box.AddComponentParameter(32, "InspectorGroups", _inspectorGroups);
                // Passing this as the receiver means Blazor re-renders the page after HandleUpdate
                // returns. That re-render is how the regenerated _currentCode reaches the
                // playground.
                box.AddComponentParameter(33, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// Live preview: a single popover wired to every editable field, followed by a caption that
    /// shows the last OpenChanged event.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "sx-popover-preview");
        __builder.OpenComponent<SxPopover>(2);
        __builder.AddComponentParameter(3, "Open", _open);
        // Together with Open this forms the two-way binding. Without the callback, a click on the
        // trigger could not update _open, and the next render would push the stale value back.
        __builder.AddComponentParameter(4, "OpenChanged", EventCallback.Factory.Create<bool>(this, HandleOpenChanged));
        __builder.AddComponentParameter(5, "Position", _position);
        __builder.AddComponentParameter(6, "Id", _id);
        __builder.AddComponentParameter(7, "Class", _class);
        __builder.AddComponentParameter(8, "Style", _style);
        __builder.AddComponentParameter(9, "Title", _title);
        __builder.AddAttribute(10, "TriggerContent", (RenderFragment)(trigger =>
        {
            trigger.OpenComponent<SxButton>(11);
            trigger.AddComponentParameter(12, "Appearance", ButtonAppearance.Primary);
            trigger.AddAttribute(13, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(14, "点击弹出")));
            trigger.CloseComponent();
        }));
        __builder.AddAttribute(15, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<SxTypography>(16);
            content.AddComponentParameter(17, "Variant", TypographyVariant.Body2);
            content.AddAttribute(18, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(19, "弹出框内容区域")));
            content.CloseComponent();
        }));
        __builder.CloseComponent();
        __builder.OpenComponent<SxTypography>(20);
        __builder.AddComponentParameter(21, "Variant", TypographyVariant.Caption1);
        // AddContent HTML-encodes its text, unlike the AddMarkupContent calls used for the fixed
        // labels.
        __builder.AddAttribute(22, "ChildContent", (RenderFragment)(text => text.AddContent(23, _eventLog)));
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(0);
        __builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<WorkbenchScenarioGroup>(4);
            stack.AddComponentParameter(5, "Title", "位置展示");
            stack.AddComponentParameter(6, "Effect", RenderPositions);
            stack.AddComponentParameter(7, "Code", _positionsCode);
            stack.AddComponentParameter(8, "Language", "razor");
            stack.CloseComponent();
            stack.OpenComponent<WorkbenchScenarioGroup>(9);
            stack.AddComponentParameter(10, "Title", "禁用状态");
            stack.AddComponentParameter(11, "Effect", RenderDisabled);
            stack.AddComponentParameter(12, "Code", _disabledCode);
            stack.AddComponentParameter(13, "Language", "razor");
            stack.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    private RenderFragment RenderPositions => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "sx-popover-grid");
        // Enum.GetValues returns the members in underlying-value order. The loop body reuses the
        // same sequence numbers on each pass, and without keys the diff matches the popovers by
        // their position in the loop.
        foreach (var position in Enum.GetValues<TooltipPosition>())
        {
            __builder.OpenComponent<SxPopover>(2);
            __builder.AddComponentParameter(3, "Position", position);
            __builder.AddAttribute(4, "TriggerContent", (RenderFragment)(trigger =>
            {
                trigger.OpenComponent<SxButton>(5);
                trigger.AddComponentParameter(6, "Appearance", ButtonAppearance.Subtle);
                // Each foreach iteration captures its own position, so every button and content
                // lambda shows its own enum name, rendered through ToString.
                trigger.AddAttribute(7, "ChildContent", (RenderFragment)(text => text.AddContent(8, position)));
                trigger.CloseComponent();
            }));
            __builder.AddAttribute(9, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<SxTypography>(10);
                content.AddComponentParameter(11, "Variant", TypographyVariant.Body2);
                content.AddAttribute(12, "ChildContent", (RenderFragment)(text =>
                {
                    text.AddContent(13, position);
                    text.AddMarkupContent(14, " 弹出框内容");
                }));
                content.CloseComponent();
            }));
            __builder.CloseComponent();
        }
        __builder.CloseElement();
    };

    private RenderFragment RenderDisabled => __builder =>
    {
        __builder.OpenComponent<SxPopover>(0);
        // The popover and its trigger button are both disabled, so the example shows the
        // component's Disabled flag alongside a visibly disabled button.
        __builder.AddComponentParameter(1, "Disabled", true);
        __builder.AddAttribute(2, "TriggerContent", (RenderFragment)(trigger =>
        {
            trigger.OpenComponent<SxButton>(3);
            trigger.AddComponentParameter(4, "Appearance", ButtonAppearance.Subtle);
            trigger.AddComponentParameter(5, "Disabled", true);
            trigger.AddAttribute(6, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(7, "禁用按钮")));
            trigger.CloseComponent();
        }));
        __builder.AddAttribute(8, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<SxTypography>(9);
            content.AddComponentParameter(10, "Variant", TypographyVariant.Body2);
            content.AddAttribute(11, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(12, "该内容不会显示")));
            content.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Builds the inspector model from the initial field values, then produces the first code text
    /// before the first render.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups =
        [
            new SxPropertyInspector.PropertyResultGroup
            {
                // The position options are built from the enum names, so whatever the inspector
                // sends back is a name that Enum.Parse in HandleUpdate can read.
                Title = "弹出框配置",
                Properties =
                [
                    new SxPropertyInspector.PropertyItem { Id = "open", Label = "打开状态 (Open)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _open },
                    new SxPropertyInspector.PropertyItem { Id = "position", Label = "位置 (Position)", Type = SxPropertyInspector.PropertyType.Enum, Value = _position.ToString(), Options = Enum.GetNames<TooltipPosition>().ToList() }
                ]
            },
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "基础属性 (继承)",
                Properties =
                [
                    new SxPropertyInspector.PropertyItem { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.String, Value = _id },
                    new SxPropertyInspector.PropertyItem { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.String, Value = _class },
                    new SxPropertyInspector.PropertyItem { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.String, Value = _style },
                    new SxPropertyInspector.PropertyItem { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.String, Value = _title },
                    new SxPropertyInspector.PropertyItem { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." },
                ]
            }
        ];

        // Without this call, _currentCode would still be empty on the first render and the code
        // tab would show nothing until the first edit.
        UpdateSnippets();
    }

    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        // Ids not matched here, such as the read-only additionalAttributes, change no field, but
        // the snippets are still regenerated below.
        switch (args.Id)
        {
            case "open":
                // A null value falls back to false; any other value must be a boxed bool for the
                // cast to succeed.
                _open = (bool)(args.Value ?? false);
                break;
            case "position":
                // A null value falls back to Bottom. Enum.Parse is case-sensitive here and throws
                // ArgumentException for a name that is not a member.
                _position = Enum.Parse<TooltipPosition>(args.Value?.ToString() ?? "Bottom");
                break;
            case "id":
                // Null becomes an empty string, which removes the Id attribute from the generated
                // code.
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

        // Runs for every update, so the code tab follows each inspector edit once the page
        // re-renders.
        UpdateSnippets();
    }

    /// <summary>
    /// Raised by the preview popover when it opens or closes. It stores the new state, records it
    /// in the event log and refreshes the code so the Open attribute matches.
    /// </summary>
    private void HandleOpenChanged(bool open)
    {
        _open = open;
        _eventLog = $"事件状态: OpenChanged 触发! Open = {open}";
        UpdateSnippets();
    }

    /// <summary>
    /// Builds the sample markup from the fields. Each attribute fragment carries its own leading
    /// space and is empty when the value is the default. For example, with _open true, _position
    /// Bottom and the strings empty, the opening tag becomes &lt;SxPopover Open="true"
    /// Position="TooltipPosition.Bottom"&gt;.
    /// </summary>
    private void UpdateSnippets()
    {
        var openAttr = _open ? " Open=\"true\"" : "";
        // Top is treated as the default, so it never appears in the code. Any other member is
        // written as a fully qualified enum reference.
        var posAttr = _position != TooltipPosition.Top ? $" Position=\"TooltipPosition.{_position}\"" : "";
        var idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var styleAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // The content lines and the closing quotes start at column zero, so no indentation is
        // stripped. The text starts at <SxPopover and ends at </SxPopover> with no trailing
        // newline.
        _currentCode = $"""
<SxPopover{openAttr}{posAttr}{idAttr}{classAttr}{styleAttr}{titleAttr}>
    <TriggerContent>
        <SxButton>点击弹出</SxButton>
    </TriggerContent>
    <ChildContent>
        <div>弹出框内容</div>
    </ChildContent>
</SxPopover>
""";

        // Both previews are fixed text that does not depend on any field.
        _htmlSnippet = "<!-- HTML preview not available for SxPopover -->";
        _configSnippet = "No additional config preview.";
    }
}

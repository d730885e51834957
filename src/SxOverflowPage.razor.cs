/*
 * Builds a component demo page for SxOverflow with RenderTreeBuilder calls: a header section, then
 * an SxComponentPlayground that hosts two fixed showcase scenarios, a live preview and a property
 * inspector. Private fields hold the preview's settings. OnInitialized seeds the inspector groups
 * from those fields and calls UpdateSnippets once, so the code text exists before the first
 * render. When the inspector reports an edit, HandleUpdate writes the value into the matching
 * field and regenerates the code text, and the component re-renders with the changed fields. The
 * item list is shared by the live preview and both showcase scenarios.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Collections.Generic;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxOverflow")]
public class SxOverflowPage : ComponentBase
{
    /// <summary>
    /// Rendered as one button per entry by the preview and by both scenarios. The same list
    /// instance goes to each SxOverflow and to the inspector, and HandleUpdate may replace it with
    /// another list.
    /// </summary>
    private List<string> _items = new List<string> { "按钮 A", "按钮 B", "按钮 C", "按钮 D", "按钮 E" };
    
    /// <summary>
    /// Decides whether the live preview gets an OverflowTemplate and which form the generated code
    /// takes. It starts true, so the first preview and snippet include the overflow button.
    /// </summary>
    private bool _showOverflow = true;
    /// <summary>
    /// Base attributes for the live preview. An empty string leaves the attribute out of the
    /// generated code, but it is still passed to the component as an empty value.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Starts empty so the field is never null. OnInitialized replaces it with the two groups the
    /// inspector shows.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();

    /// <summary>
    /// UpdateSnippets fills these and they are passed to the playground on each render. They stay
    /// empty until OnInitialized runs.
    /// </summary>
    private string _currentCode = "";
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _codeLang = "razor";

    /// <summary>
    /// Fixed sample code shown beside a scenario. Unlike _currentCode, it never reflects inspector
    /// edits. Trim drops any whitespace around the raw literal.
    /// </summary>
    private readonly string _buttonsCode = """
<SxOverflow Items="@_items" ItemTemplate="item => @<SxButton>@item</SxButton>" />
""".Trim();

    /// <summary>
    /// Sample for the scenario that also supplies an OverflowTemplate. It matches what
    /// GetCustomOverflowTemplate renders.
    /// </summary>
    private readonly string _customCode = """
<SxOverflow Items="@_items" ItemTemplate="item => @<SxButton>@item</SxButton>">
    <OverflowTemplate>
        @<SxButton IconStart="ellipsis">更多</SxButton>
    </OverflowTemplate>
</SxOverflow>
""".Trim();

    /// <summary>
    /// Writes the page as two stacked SxSection components: a header with a title and description,
    /// then a filling section that holds the playground. Sequence numbers are fixed literals per
    /// call site, so Blazor's diff can match frames between renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxSection>(0);
        __builder.AddComponentParameter(1, "Background", "var(--sx-colorNeutralBackground2)");
        __builder.AddComponentParameter(2, "GutterSize", ControlSize.None);
        __builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(4);
            section.AddComponentParameter(5, "PaddingSize", ControlSize.Medium);
            section.AddComponentParameter(6, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxTypography>(7);
                box.AddComponentParameter(8, "Variant", TypographyVariant.Title1);
                box.AddComponentParameter(9, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(10, "SxOverflow (溢出处理)")));
                box.CloseComponent();
                box.AddMarkupContent(11, "\n        ");
                box.OpenComponent<SxTypography>(12);
                box.AddComponentParameter(13, "Variant", TypographyVariant.Body1);
                box.AddComponentParameter(14, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(15, "用于处理容器内内容溢出展示。")));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        __builder.CloseComponent();
        __builder.AddMarkupContent(16, "\n\n");
        __builder.OpenComponent<SxSection>(17);
        __builder.AddComponentParameter(18, "GutterSize", ControlSize.None);
        __builder.AddComponentParameter(19, "Fill", true);
        __builder.AddComponentParameter(20, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(21);
            section.AddComponentParameter(22, "Fill", true);
            section.AddComponentParameter(23, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(24, "EnableSafeArea", false);
            section.AddComponentParameter(25, "ChildContent", (RenderFragment)(box =>
            {
                // BuildRenderTree runs again after each HandleUpdate, so these parameters carry
                // the updated field values, snippet and code text.
                box.OpenComponent<SxComponentPlayground>(26);
                box.AddComponentParameter(27, "ComponentName", "SxOverflow");
                box.AddComponentParameter(28, "Showcase", RenderShowcase);
                box.AddComponentParameter(29, "BlazorPreview", RenderBlazor);
                box.AddComponentParameter(30, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(31, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(32, "CurrentCode", _currentCode);
                box.AddComponentParameter(33, "CodeLanguage", _codeLang);
                box.AddComponentParameter(34, "InspectorGroups", _inspectorGroups);
                // Creating the callback with this as receiver makes Blazor re-render this
                // component after HandleUpdate returns. That is why HandleUpdate never calls
                // StateHasChanged itself.
                box.AddComponentParameter(35, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // Inspector items take the field values as they are now; for items the Value is the same
        // list instance as _items. The additionalAttributes entry is read-only, has a placeholder
        // value and has no case in HandleUpdate.
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "溢出配置",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new SxPropertyInspector.PropertyItem
                    {
                        Id = "items",
                        Label = "Items",
                        Type = SxPropertyInspector.PropertyType.Array,
                        Value = _items
                    },
                    new SxPropertyInspector.PropertyItem
                    {
                        Id = "showOverflow",
                        Label = "显示溢出 (OverflowTemplate)",
                        Type = SxPropertyInspector.PropertyType.Boolean,
                        Value = _showOverflow
                    }
                }
            },
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "基础属性 (继承)",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new SxPropertyInspector.PropertyItem { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.String, Value = _id },
                    new SxPropertyInspector.PropertyItem { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.String, Value = _class },
                    new SxPropertyInspector.PropertyItem { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.String, Value = _style },
                    new SxPropertyInspector.PropertyItem { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.String, Value = _title },
                    new SxPropertyInspector.PropertyItem { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };

        // Runs last so the snippet reflects the initial field values before the first render.
        UpdateSnippets();
    }

    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        // Matches the inspector property Id to a field. Unrecognised Ids, such as
        // additionalAttributes, change nothing but still lead to UpdateSnippets.
        switch (args.Id)
        {
            // A null value becomes an empty list. A value of another type makes the cast throw
            // InvalidCastException.
            case "items": _items = (List<string>)(args.Value ?? new List<string>()); break;
            // A null value becomes true. A non-bool value makes the unboxing cast throw.
            case "showOverflow": _showOverflow = (bool)(args.Value ?? true); break;
            // String fields store the value's ToString text, and null becomes an empty string so
            // UpdateSnippets omits the attribute.
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }

        UpdateSnippets();
    }

    /// <summary>
    /// Each base attribute becomes a fragment with a leading space only when non-empty, appended in
    /// Id, Class, Style, Title order. Example: _id "nav", _title "tip", the rest empty and
    /// _showOverflow false give the self-closing tag ending in Id="nav" Title="tip" /&gt;.
    /// </summary>
    private void UpdateSnippets()
    {
        var idCode = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var classCode = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var styleCode = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var titleCode = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // With the flag on, the tag opens and closes around an OverflowTemplate block, using \n
        // line breaks and four-space indents. With it off, the tag is self-closing.
        _currentCode = _showOverflow
            ? $"<SxOverflow Items=\"@items\" ItemTemplate=\"item => @<SxButton>@item</SxButton>\"{idCode}{classCode}{styleCode}{titleCode}>\n    <OverflowTemplate>\n        @<SxButton IconStart=\"ellipsis\">更多</SxButton>\n    </OverflowTemplate>\n</SxOverflow>"
            : $"<SxOverflow Items=\"@items\" ItemTemplate=\"item => @<SxButton>@item</SxButton>\"{idCode}{classCode}{styleCode}{titleCode} />";
        // These two outputs are constant and do not depend on any field.
        _htmlSnippet = "<!-- HTML preview not available for SxOverflow -->";
        _configSnippet = "No additional config preview.";
    }

    /// <summary>
    /// Live preview wrapped in a div with the sx-overflow-preview class. The lambda reads the
    /// fields when Blazor invokes it, so each render shows the latest values.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenElement(36, "div");
        __builder.AddAttribute(37, "class", "sx-overflow-preview");
        __builder.OpenComponent<SxOverflow<string>>(39);
        __builder.AddComponentParameter(40, "Items", _items);
        __builder.AddComponentParameter(41, "ItemTemplate", GetItemTemplate());
        // GetOverflowTemplate returns null while _showOverflow is false, so this parameter is set
        // to null rather than omitted.
        __builder.AddComponentParameter(42, "OverflowTemplate", GetOverflowTemplate());
        // All four base attributes are passed even when empty, unlike the generated code.
        __builder.AddComponentParameter(43, "Id", _id);
        __builder.AddComponentParameter(44, "Class", _class);
        __builder.AddComponentParameter(45, "Style", _style);
        __builder.AddComponentParameter(46, "Title", _title);
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Returns a new template on each call. Each item string becomes the text of an outline
    /// SxButton.
    /// </summary>
    private RenderFragment<string> GetItemTemplate() => item => __builder =>
    {
        __builder.OpenComponent<SxButton>(47);
        __builder.AddComponentParameter(48, "Appearance", ButtonAppearance.Outline);
        __builder.AddComponentParameter(49, "ChildContent", (RenderFragment)(content => content.AddContent(50, item)));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Null when the flag is off. Otherwise it returns a template that ignores its items argument
    /// and renders the same subtle button with an ellipsis icon each time.
    /// </summary>
    private RenderFragment<IEnumerable<string>> GetOverflowTemplate()
    {
        if (!_showOverflow) return null;
        return items => __builder =>
        {
            __builder.OpenComponent<SxButton>(78);
            __builder.AddComponentParameter(79, "Appearance", ButtonAppearance.Subtle);
            __builder.AddComponentParameter(80, "IconStart", "ellipsis");
            __builder.AddComponentParameter(81, "ChildContent", (RenderFragment)(content => content.AddMarkupContent(82, "更多")));
            __builder.CloseComponent();
        };
    }

    /// <summary>
    /// Two scenario groups stacked vertically, each pairing a rendered effect with its fixed sample
    /// code from _buttonsCode or _customCode.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(51);
        __builder.AddComponentParameter(52, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(53, "Gap", ControlSize.Large);
        __builder.AddComponentParameter(54, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<WorkbenchScenarioGroup>(55);
            stack.AddComponentParameter(56, "Title", "按钮溢出");
            stack.AddComponentParameter(57, "Effect", RenderButtons);
            stack.AddComponentParameter(58, "Code", _buttonsCode);
            stack.AddComponentParameter(59, "Language", "razor");
            stack.CloseComponent();
            stack.AddMarkupContent(60, "\n            ");
            stack.OpenComponent<WorkbenchScenarioGroup>(61);
            stack.AddComponentParameter(62, "Title", "自定义溢出入口");
            stack.AddComponentParameter(63, "Effect", RenderCustomOverflow);
            stack.AddComponentParameter(64, "Code", _customCode);
            stack.AddComponentParameter(65, "Language", "razor");
            stack.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Same items and item template as the preview, but with no OverflowTemplate parameter and no
    /// base attributes.
    /// </summary>
    private RenderFragment RenderButtons => __builder =>
    {
        __builder.OpenComponent<SxOverflow<string>>(66);
        __builder.AddComponentParameter(67, "Items", _items);
        __builder.AddComponentParameter(68, "ItemTemplate", GetItemTemplate());
        __builder.CloseComponent();
    };

    /// <summary>
    /// Passes an overflow template whatever the value of _showOverflow.
    /// </summary>
    private RenderFragment RenderCustomOverflow => __builder =>
    {
        __builder.OpenComponent<SxOverflow<string>>(69);
        __builder.AddComponentParameter(70, "Items", _items);
        __builder.AddComponentParameter(71, "ItemTemplate", GetItemTemplate());
        __builder.AddComponentParameter(72, "OverflowTemplate", GetCustomOverflowTemplate());
        __builder.CloseComponent();
    };

    /// <summary>
    /// Renders the same button as GetOverflowTemplate, but under its own sequence numbers and with
    /// no flag check. The items argument is unused.
    /// </summary>
    private RenderFragment<IEnumerable<string>> GetCustomOverflowTemplate() => items => __builder =>
    {
        __builder.OpenComponent<SxButton>(73);
        __builder.AddComponentParameter(74, "Appearance", ButtonAppearance.Subtle);
        __builder.AddComponentParameter(75, "IconStart", "ellipsis");
        __builder.AddComponentParameter(76, "ChildContent", (RenderFragment)(content => content.AddMarkupContent(77, "更多")));
        __builder.CloseComponent();
    };
}

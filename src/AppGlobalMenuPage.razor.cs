/*
 * Runs the SxAppGlobalMenu gallery page, where only the inherited Id, Class, Style and Title can
 * be edited. OnInitialized seeds the inspector from those four fields and builds the first
 * snippet. HandleUpdate writes the edited field and calls UpdateSnippets again, and the re-render
 * that follows passes the new code and the updated preview to the playground. The preview shows
 * the menu inside two demo wrapper divs, while the generated code places it in the FunctionalMenu
 * slot of an SxNavBar.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using BrinoRex.Blazor.Components.App;
using BrinoRex.App.Components;
using BrinoRex.Workbench.Components;
using System.Collections.Generic;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxAppGlobalMenu")]
public class AppGlobalMenuPage : ComponentBase
{
    /// <summary>
    /// An empty string means the attribute is omitted from the snippet, although RenderBlazor still
    /// passes the empty value as a parameter.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    private string _codeLang = "razor";

    /// <summary>
    /// UpdateSnippets sets these, and BuildRenderTree reads them on each render.
    /// </summary>
    private string _currentCode = "";
    private string _htmlSnippet = "";
    private string _configSnippet = "";

    /// <summary>
    /// Static code for the default scenario. It wraps the menu in SxNavBar, whereas RenderDefault
    /// renders the bare menu inside the demo wrapper divs.
    /// </summary>
    private readonly string _defaultCode = """
<SxNavBar TitleText="My App">
    <FunctionalMenu>
        <SxAppGlobalMenu />
    </FunctionalMenu>
</SxNavBar>
""".Trim();

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // Blazor's diffing relies on these sequence numbers staying constant for each call site.
        __builder.OpenComponent<SxPageHeader>(0);
        __builder.AddComponentParameter(1, "Title", "SxAppGlobalMenu 应用全局控制菜单");
        __builder.AddComponentParameter(2, "Description", "集成在顶栏功能菜单中的控制中心，提供主题外观、品牌色、多语言、字号缩放和布局密度的统一调节入口。");
        __builder.CloseComponent();
        __builder.AddMarkupContent(3, "\n\n");
        __builder.OpenComponent<SxSection>(4);
        __builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        __builder.AddComponentParameter(6, "Fill", true);
        __builder.AddAttribute(7, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(8);
            section.AddComponentParameter(9, "Fill", true);
            section.AddComponentParameter(10, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(11, "EnableSafeArea", false);
            section.AddAttribute(12, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(13);
                box.AddComponentParameter(14, "ComponentName", "SxAppGlobalMenu");
                box.AddComponentParameter(15, "Showcase", RenderShowcase);
                box.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                box.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(19, "CurrentCode", _currentCode);
                box.AddComponentParameter(20, "CodeLanguage", _codeLang);
                box.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // The callback is bound to this component, so Blazor re-renders the page after
                // HandleUpdate and the playground receives the rebuilt _currentCode.
                box.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // Ids must match the cases in HandleUpdate. The read-only rows have no case, so editing
        // them cannot change any state.
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new()
            {
                Title = "基础属性 (继承)",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.Text, Value = _id },
                    new() { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.Text, Value = _class },
                    new() { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.Text, Value = _style },
                    new() { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.Text, Value = _title },

                    // --- Not implemented ---
                    new() { Id = "tabIndex", Label = "TabIndex", Type = SxPropertyInspector.PropertyType.Text, Value = "Not implemented", IsReadOnly = true },
                    new() { Id = "accessKey", Label = "AccessKey", Type = SxPropertyInspector.PropertyType.Text, Value = "Not implemented", IsReadOnly = true },
                    new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.Text, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };

        // Without this call, the code panel would stay empty until the first edit.
        UpdateSnippets();
    }

    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        // Only these four ids change state. Any other id leaves the fields as they were and still
        // rebuilds the snippet.
        switch (args.Id)
        {
            case "id":
                // A null value becomes an empty string, which removes the Id attribute from the
                // snippet. The class, style and title cases behave the same way.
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

        UpdateSnippets();
    }

    /// <summary>
    /// The live preview reads the four fields each time the playground invokes it.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        // Attributes must be added right after their OpenElement, before any child is opened, or
        // the builder throws. That is why each class attribute directly follows its div.
        __builder.OpenElement(23, "div");
        __builder.AddAttribute(24, "class", "sx-app-menu-demo-outer");
        __builder.OpenElement(26, "div");
        __builder.AddAttribute(27, "class", "sx-app-menu-demo-inner");
        __builder.OpenComponent<SxAppGlobalMenu>(29);
        // All four fields are passed here even when they are empty.
        __builder.AddComponentParameter(30, "Id", _id);
        __builder.AddComponentParameter(31, "Class", _class);
        __builder.AddComponentParameter(32, "Style", _style);
        __builder.AddComponentParameter(33, "Title", _title);
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.CloseElement();
    };

    private RenderFragment RenderShowcase => __builder =>
    {
        // Shows one fixed scenario built from RenderDefault and _defaultCode, and neither of them
        // reads the inspector fields.
        __builder.OpenComponent<SxStack>(34);
        __builder.AddComponentParameter(35, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(36, "Gap", ControlSize.Small);
        __builder.AddAttribute(37, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<WorkbenchScenarioGroup>(38);
            stack.AddComponentParameter(39, "Title", "默认用法");
            stack.AddComponentParameter(40, "Effect", RenderDefault);
            stack.AddComponentParameter(41, "Code", _defaultCode);
            stack.AddComponentParameter(42, "Language", "razor");
            stack.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Renders the menu with no parameters, inside the same wrapper divs that the live preview
    /// uses.
    /// </summary>
    private RenderFragment RenderDefault => __builder =>
    {
        __builder.OpenElement(43, "div");
        __builder.AddAttribute(44, "class", "sx-app-menu-demo-outer");
        __builder.OpenElement(46, "div");
        __builder.AddAttribute(47, "class", "sx-app-menu-demo-inner");
        __builder.OpenComponent<SxAppGlobalMenu>(49);
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.CloseElement();
    };

    private void UpdateSnippets()
    {
        // HtmlPreview is always empty and ConfigPreview is always a fixed notice.
        _htmlSnippet = "";
        _configSnippet = "No additional config preview.";

        // Each non-empty value becomes an attribute with a leading space, and an empty value adds
        // nothing.
        var idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var styleAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // The menu tag is self-closing with the attributes appended straight after its name. With
        // all fields empty it reads <SxAppGlobalMenu />, and with Class set to x it reads
        // <SxAppGlobalMenu Class="x" />.
        _currentCode = $"""
<SxNavBar TitleText="My App">
    <FunctionalMenu>
        <SxAppGlobalMenu{idAttr}{classAttr}{styleAttr}{titleAttr} />
    </FunctionalMenu>
</SxNavBar>
""";
    }
}

/*
 * Builds a showcase page for the root container: a header, then a playground that takes a scenario
 * list, a preview, code text and a property inspector. OnInitialized fills the inspector groups
 * and the first code snippet before the first render. When the inspector reports an edit,
 * HandleUpdate stores the value in one of four string fields and calls UpdateSnippets to rebuild
 * the code text. The page then re-renders and passes the new snippet to the playground. The four
 * fields, the snippet strings and the inspector list are shared state between these steps.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using BrinoRex.App.Components;
using System.Collections.Generic;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxAppRoot")]
public class AppRootPage : ComponentBase
{
    /// <summary>
    /// Editable inherited attributes. They start empty so that the first generated snippet is the
    /// bare tag, and HandleUpdate is their only writer after start-up.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";
    
    /// <summary>
    /// Built once in OnInitialized and passed unchanged to the playground on every render.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    private string _codeLang = "razor";
    /// <summary>
    /// Live code text. UpdateSnippets rebuilds it from the four attribute fields, and it stays
    /// empty until OnInitialized has run.
    /// </summary>
    private string _currentCode = "";
    private string _htmlSnippet = "";
    private string _configSnippet = "";

    /// <summary>
    /// Fixed sample for the scenario block. The raw literal drops indentation up to the closing
    /// quotes, and Trim removes any whitespace left around it.
    /// </summary>
    private readonly string _defaultCode = """
    <SxAppRoot>
        <SxAppShell>
            <!-- 应用内容 -->
        </SxAppShell>
    </SxAppRoot>
    """.Trim();

    /// <summary>
    /// Nests header, section, page box and playground by hand. The sequence numbers are fixed
    /// literals, so the diff matches the same frames on each render. The fields are read when the
    /// tree is built, so a re-render after an edit passes the latest snippet.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxAppRoot 应用根容器");
        builder.AddComponentParameter(2, "Description", "应用程序的最顶层容器，负责全局主题上下文、CSS 变量注入以及持久化配置的初始化。");
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\n\n");
        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(6, "Fill", true);
        builder.AddComponentParameter(7, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(8);
            section.AddComponentParameter(9, "Fill", true);
            section.AddComponentParameter(10, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(11, "EnableSafeArea", false);
            section.AddComponentParameter(12, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(13);
                box.AddComponentParameter(14, "ComponentName", "SxAppRoot");
                box.AddComponentParameter(15, "Showcase", RenderShowcase);
                box.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                box.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(19, "CurrentCode", _currentCode);
                box.AddComponentParameter(20, "CodeLanguage", _codeLang);
                box.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // The callback is created with this page as receiver, so ComponentBase re-renders
                // the page after HandleUpdate returns. That re-render is how new code reaches the
                // playground.
                box.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // Values are copied from the fields at initialisation, when all four are empty. TabIndex,
        // AccessKey and AdditionalAttributes are read-only entries whose ids HandleUpdate ignores.
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>{
            new() { Title = "基础属性 (继承)", Properties = new() {
                new() { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.Text, Value = _id },
                new() { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.Text, Value = _class },
                new() { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.Text, Value = _style },
                new() { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.Text, Value = _title },
                new() { Id = "tabIndex", Label = "TabIndex", Type = SxPropertyInspector.PropertyType.Text, Value = "Not implemented", IsReadOnly = true },
                new() { Id = "accessKey", Label = "AccessKey", Type = SxPropertyInspector.PropertyType.Text, Value = "Not implemented", IsReadOnly = true },
                new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.Text, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." },
            }},
        };
        // Must run before the first render; otherwise CurrentCode would be an empty string until
        // the first edit.
        UpdateSnippets();
    }

    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        // Only these four ids change state. Any other id leaves the fields as they are, but the
        // snippet is still rebuilt. A null Value becomes an empty string, which removes that
        // attribute from the code.
        switch (args.Id)
        {
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        UpdateSnippets();
    }

    /// <summary>
    /// Fixed card with explanatory text. It reads none of the attribute fields, so edits show up
    /// only in the code snippet.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxCard>(0);
        builder.AddComponentParameter(1, "Class", "sx-app-root-card");
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(card =>
        {
            card.OpenComponent<SxTypography>(3);
            card.AddComponentParameter(4, "Variant", TypographyVariant.H5);
            card.AddComponentParameter(5, "ChildContent", (RenderFragment)(text =>
            {
                text.AddMarkupContent(6, "SxAppRoot 通常包裹在 MainLayout.razor 的最外层，它不直接产生可见视觉，但驱动整站的主题和状态。");
            }));
            card.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Vertical stack holding a single scenario that pairs the RenderDefault effect with the static
    /// _defaultCode sample.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Lg);
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(4);
            stack.AddComponentParameter(5, "Title", "默认用法");
            stack.AddComponentParameter(6, "Effect", RenderDefault);
            stack.AddComponentParameter(7, "Code", _defaultCode);
            stack.AddComponentParameter(8, "Language", "razor");
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };

    private RenderFragment RenderDefault => builder =>
    {
        builder.OpenComponent<SxCard>(0);
        builder.AddComponentParameter(1, "Class", "sx-app-root-card");
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(card =>
        {
            card.OpenComponent<SxTypography>(3);
            card.AddComponentParameter(4, "Variant", TypographyVariant.H5);
            card.AddComponentParameter(5, "ChildContent", (RenderFragment)(text =>
            {
                text.AddMarkupContent(6, "应用根容器不会直接渲染可见 UI。它负责全局主题上下文、CSS 变量注入以及持久化配置的初始化。");
            }));
            card.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Each attribute is emitted only when non-empty, always in the order Id, Class, Style, Title,
    /// with a leading space. For example, _id "main" and _class "dark" give &lt;SxAppRoot Id="main"
    /// Class="dark"&gt;, followed by the same shell body as the default sample.
    /// </summary>
    private void UpdateSnippets()
    {
        // No special attributes, just the general ones
        _htmlSnippet = "";
        // Reset on every call, so HtmlPreview is always empty and the config preview always shows
        // this fixed message.
        _configSnippet = "No additional config preview.";

        string idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        string classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        string styleAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        string titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        _currentCode = $"<SxAppRoot{idAttr}{classAttr}{styleAttr}{titleAttr}>\n    <SxAppShell>\n        <!-- 应用内容 -->\n    </SxAppShell>\n</SxAppRoot>";
    }
}

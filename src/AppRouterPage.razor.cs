/*
 * Builds a showcase page for the router, with the same header, playground and inspector wiring as
 * the root container page. OnInitialized fills the inspector and the first code snippet. Inspector
 * edits flow through HandleUpdate into four string fields and then into UpdateSnippets. Unlike the
 * root page, the live preview renders a real SxAppRouter that receives those same fields, along
 * with two fixed fragments for the current view and the not-found view. A re-render after each
 * edit therefore updates both the preview and the code text.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using BrinoRex.Blazor.Components.App;
using BrinoRex.App.Components;
using System.Collections.Generic;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxAppRouter")]
public class AppRouterPage : ComponentBase
{
    /// <summary>
    /// Shared by the live router preview and the generated snippet. Empty means the attribute is
    /// left out of the code, but it is still passed to the router as an empty string.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";
    
    /// <summary>
    /// Created once in OnInitialized and passed to the playground on every render.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    /// <summary>
    /// Rebuilt by UpdateSnippets; empty until OnInitialized runs.
    /// </summary>
    private string _currentCode = "";
    private string _codeLang = "razor";

    /// <summary>
    /// Trim removes the leading newline, so the sample starts directly with the tag.
    /// </summary>
    private readonly string _defaultCode = "\n<SxAppRouter CurrentView=\"@Body\" />".Trim();

    /// <summary>
    /// Sequence numbers are fixed literals, so the diff keeps matching the same frames. Snippet and
    /// inspector fields are read at build time, so each re-render passes their current values.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxAppRouter 应用路由");
        builder.AddComponentParameter(2, "Description", "支持堆栈式导航与页面状态保留的路由容器。");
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
                box.AddComponentParameter(14, "ComponentName", "SxAppRouter");
                box.AddComponentParameter(15, "Showcase", RenderShowcase);
                box.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                box.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(19, "CurrentCode", _currentCode);
                box.AddComponentParameter(20, "CodeLanguage", _codeLang);
                box.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // Because this page is the receiver, ComponentBase re-renders the page after
                // HandleUpdate. The preview router and the code text then pick up the edited
                // fields.
                box.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // Values are copied from the still-empty fields at start-up. AdditionalAttributes is a
        // read-only entry that HandleUpdate does not handle.
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>{
            new() { Title = "基础属性 (继承)", Properties = new() {
                new() { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.Text, Value = _id },
                new() { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.Text, Value = _class },
                new() { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.Text, Value = _style },
                new() { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.Text, Value = _title },
                new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.Text, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." },
            }},
        };
        // Runs before the first render so that CurrentCode already holds the bare tag.
        UpdateSnippets();
    }

    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        // Only id, class, style and title change state; other ids fall through, and the snippet is
        // still rebuilt. A null Value is stored as an empty string.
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
    /// Wraps the router in a styled div and forwards the four fields on every render, so edits show
    /// in the preview too. GetCurrentView and GetNotFoundView return a new fragment on each call.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-app-router-preview");
        builder.OpenComponent<SxAppRouter>(2);
        builder.AddComponentParameter(3, "CurrentView", GetCurrentView());
        builder.AddComponentParameter(4, "NotFoundContent", GetNotFoundView());
        builder.AddComponentParameter(5, "Id", _id);
        builder.AddComponentParameter(6, "Class", _class);
        builder.AddComponentParameter(7, "Style", _style);
        builder.AddComponentParameter(8, "Title", _title);
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// One scenario pairs the RenderDefault effect with the static sample code.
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

    /// <summary>
    /// Static card with body text that stands in for what the router would show as its current
    /// view.
    /// </summary>
    private RenderFragment RenderDefault => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-app-router-card");
        builder.OpenComponent<SxTypography>(2);
        builder.AddComponentParameter(3, "Variant", TypographyVariant.Body1);
        builder.AddComponentParameter(4, "ChildContent", (RenderFragment)(text =>
        {
            text.AddMarkupContent(5, "当前页面以 CurrentView 方式呈现。");
        }));
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// Content passed as CurrentView. It is the same card layout as RenderDefault, with different
    /// text.
    /// </summary>
    private RenderFragment GetCurrentView()
    {
        return builder =>
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "sx-app-router-card");
            builder.OpenComponent<SxTypography>(2);
            builder.AddComponentParameter(3, "Variant", TypographyVariant.Body1);
            builder.AddComponentParameter(4, "ChildContent", (RenderFragment)(text =>
            {
                text.AddMarkupContent(5, "当前视图内容");
            }));
            builder.CloseComponent();
            builder.CloseElement();
        };
    }

    /// <summary>
    /// Content passed as NotFoundContent. It uses the same card layout with a "route not matched"
    /// message.
    /// </summary>
    private RenderFragment GetNotFoundView()
    {
        return builder =>
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "sx-app-router-card");
            builder.OpenComponent<SxTypography>(2);
            builder.AddComponentParameter(3, "Variant", TypographyVariant.Body1);
            builder.AddComponentParameter(4, "ChildContent", (RenderFragment)(text =>
            {
                text.AddMarkupContent(5, "路由未命中");
            }));
            builder.CloseComponent();
            builder.CloseElement();
        };
    }

    private void UpdateSnippets()
    {
        _htmlSnippet = "";
        // Overwritten on each call, so HtmlPreview is always empty and the config text is always
        // this fixed message.
        _configSnippet = "No additional config preview.";

        string idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        string classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        string styleAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        string titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        _currentCode = $"<SxAppRouter CurrentView=\"@Body\"{idAttr}{classAttr}{styleAttr}{titleAttr} />";
    }
}

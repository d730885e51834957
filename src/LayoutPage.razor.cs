/*
 * Renders a routed page that hands a playground component a live layout preview, code-snippet
 * strings and one group of inspector properties. When a property is edited in the playground, it
 * calls back into HandleUpdate, which writes the new value into one of three preview fields. The
 * next render then rebuilds the preview from those fields. The fields are shared by OnInitialized,
 * the update handler and the preview fragment, and OnInitialized must fill the inspector list
 * before the first render reads it.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using static BrinoRex.Blazor.Components.SxPropertyInspector;
using System.Collections.Generic;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxLayout")]
public class LayoutPage : ComponentBase
{
    /// <summary>
    /// These three starting values drive the first preview render and also seed the inspector items
    /// created in OnInitialized.
    /// </summary>
    private bool _collapsed = false;
    private string _headerText = "BrinoRex Header";
    private string _footerText = "BrinoRex Design System ©2026";

    /// <summary>
    /// Replaced in OnInitialized; the same list instance is then passed to the playground on every
    /// render.
    /// </summary>
    private List<PropertyResultGroup> _inspectorGroups = new();
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";
    private string _codeLang = "razor";

    /// <summary>
    /// The render tree is built by hand, so each sequence number is a fixed constant per call site,
    /// which lets Blazor's diff match frames between renders; nested fragments get their own
    /// builder.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxLayout 布局容器");
        builder.AddComponentParameter(2, "Description", "用于搭建页面的基本结构，支持侧边栏、顶栏、页脚等标准布局模式。");
        builder.CloseComponent();

        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(6, "Fill", true);
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(8);
            section.AddComponentParameter(9, "Fill", true);
            section.AddComponentParameter(10, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(11, "EnableSafeArea", false);
            section.AddAttribute(12, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(13);
                box.AddComponentParameter(14, "ComponentName", "SxLayout");
                // Passes the fragment itself rather than its output, so the preview reads the
                // current field values whenever the playground renders it.
                box.AddComponentParameter(15, "BlazorPreview", RenderBlazor);
                box.AddComponentParameter(16, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(17, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(18, "CurrentCode", _currentCode);
                box.AddComponentParameter(19, "CodeLanguage", _codeLang);
                box.AddComponentParameter(20, "InspectorGroups", _inspectorGroups);
                // Creating the callback with this as receiver makes Blazor re-render this page
                // after HandleUpdate returns, which pushes the changed fields into the preview.
                box.AddComponentParameter(21, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // Each item's Value is copied from the field at this moment; nothing in this class writes
        // back to these items later, including when the preview button toggles _collapsed.
        _inspectorGroups = new List<PropertyResultGroup>
        {
            new PropertyResultGroup
            {
                // The item Ids below must match the case labels in HandleUpdate, or their edits
                // are silently ignored.
                Title = "布局配置",
                Properties = new List<PropertyItem>
                {
                    new() { Id = "collapsed", Label = "折叠侧边栏", Type = PropertyType.Bool, Value = _collapsed },
                    new() { Id = "header", Label = "顶栏标题", Type = PropertyType.String, Value = _headerText },
                    new() { Id = "footer", Label = "页脚文案", Type = PropertyType.String, Value = _footerText }
                }
            }
        };
        UpdateSnippets();
    }

    private void HandleUpdate(PropertyUpdateArgs args)
    {
        // An unrecognised Id changes no field, but UpdateSnippets still runs.
        switch (args.Id)
        {
            // Value must be a boxed bool or null; null counts as false, so clearing the property
            // expands the sider.
            case "collapsed": _collapsed = (bool)(args.Value ?? false); break;
            // A null value becomes an empty string, and other objects are rendered through
            // ToString.
            case "header": _headerText = args.Value?.ToString() ?? ""; break;
            case "footer": _footerText = args.Value?.ToString() ?? ""; break;
        }
        UpdateSnippets();
    }

    /// <summary>
    /// The expression-bodied property returns a new delegate on each access; it captures this, so
    /// the fields are read at render time, not at creation.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(0);
        builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.Container);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(context =>
        {
            context.OpenElement(3, "div");
            // The fixed 400px flex box gives the layout a bounded height to fill.
            context.AddAttribute(4, "style", "height: 400px; border: 1px solid var(--sx-colorNeutralStroke1); display: flex;");

            // The outer layout stacks header, inner layout and footer; the inner layout at 114
            // places the sider beside the content.
            context.OpenComponent<SxLayout>(5);
            context.AddAttribute(6, "ChildContent", (RenderFragment)(lc =>
            {
                lc.OpenComponent<SxHeader>(7);
                lc.AddComponentParameter(8, "Style", "padding: 0 1rem; height: 48px; display: flex; align-items: center;");
                lc.AddAttribute(9, "ChildContent", (RenderFragment)(hc =>
                {
                    hc.OpenComponent<SxTypography>(10);
                    hc.AddComponentParameter(11, "Variant", TypographyVariant.Subtitle1);
                    hc.AddAttribute(12, "ChildContent", (RenderFragment)(h => h.AddContent(13, _headerText)));
                    hc.CloseComponent();
                }));
                lc.CloseComponent();

                lc.OpenComponent<SxLayout>(14);
                lc.AddAttribute(15, "ChildContent", (RenderFragment)(clc =>
                {
                    clc.OpenComponent<SxSider>(16);
                    // Re-read on every render, so either the inspector or the in-preview button
                    // can change the sider state.
                    clc.AddComponentParameter(17, "Collapsed", _collapsed);
                    clc.AddComponentParameter(18, "Style", "background: var(--sx-colorNeutralBackground2); padding: 1rem;");
                    clc.AddAttribute(19, "ChildContent", (RenderFragment)(sc =>
                    {
                        sc.OpenComponent<SxTypography>(20);
                        sc.AddComponentParameter(21, "Variant", TypographyVariant.Caption1);
                        sc.AddAttribute(22, "ChildContent", (RenderFragment)(s => s.AddContent(23, "Navigation")));
                        sc.CloseComponent();
                    }));
                    clc.CloseComponent();

                    clc.OpenComponent<SxContent>(24);
                    clc.AddComponentParameter(25, "Style", "padding: 1.5rem; background: white;");
                    clc.AddAttribute(26, "ChildContent", (RenderFragment)(ccc =>
                    {
                        ccc.OpenComponent<SxTypography>(27);
                        ccc.AddComponentParameter(28, "Variant", TypographyVariant.Body1);
                        ccc.AddAttribute(29, "ChildContent", (RenderFragment)(c => c.AddContent(30, "Main Content Area")));
                        ccc.CloseComponent();
                        
                        ccc.OpenComponent<SxButton>(31);
                        ccc.AddComponentParameter(32, "Appearance", ButtonAppearance.Primary);
                        // Flips _collapsed directly, without going through HandleUpdate or
                        // UpdateSnippets; this page is the receiver, so it re-renders and the
                        // sider updates.
                        ccc.AddComponentParameter(33, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _collapsed = !_collapsed));
                        ccc.AddComponentParameter(34, "Class", "mt-3");
                        // Added as raw markup, so the surrounding newlines and spaces become part
                        // of the button content.
                        ccc.AddAttribute(35, "ChildContent", (RenderFragment)(b => b.AddMarkupContent(36, "\n                            切换侧边栏\n                        ")));
                        ccc.CloseComponent();
                    }));
                    clc.CloseComponent();
                }));
                lc.CloseComponent();

                lc.OpenComponent<SxFooter>(37);
                lc.AddComponentParameter(38, "Style", "padding: 0.5rem 1rem; text-align: center; font-size: 0.75rem;");
                lc.AddAttribute(39, "ChildContent", (RenderFragment)(fc => fc.AddContent(40, _footerText)));
                lc.CloseComponent();
            }));
            context.CloseComponent();
            context.CloseElement();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Sets the same fixed placeholder text regardless of state; it runs after initialization and
    /// after every inspector update, and it leaves _configSnippet unchanged.
    /// </summary>
    private void UpdateSnippets()
    {
        _htmlSnippet = "<!-- Snippet loading... -->";
        _currentCode = "<!-- Code loading... -->";
    }
}

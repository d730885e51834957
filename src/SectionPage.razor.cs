/*
 * Renders a demo page for the section component: a header, then a full-width section and page box
 * that wrap a playground. The playground shows a live preview, code snippets and a property
 * inspector. OnInitialized builds the inspector items from the four preview fields and fills the
 * snippets before the first render. Each inspector edit goes to HandleUpdate, which rewrites one
 * field. The preview fragment reads those fields when it renders, so the next render shows the
 * change.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using static BrinoRex.Blazor.Components.SxPropertyInspector;
using BrinoRex.App.Components;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxSection")]
public class SectionPage : ComponentBase
{
    /// <summary>
    /// Preview state, one field per inspector property. These starting values also seed the
    /// inspector items in OnInitialized, so the preview and the inspector begin in step.
    /// </summary>
    private string _background = "var(--sx-colorBrandBackground2)";
    private ControlSize _gutter = ControlSize.Medium;
    private Orientation _orientation = Orientation.Horizontal;
    private bool _bleed = false;

    private List<PropertyResultGroup> _inspectorGroups = new();
    private string _codeLang = "razor";
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";

    /// <summary>
    /// Sequence numbers 0–21 here and 22–33 in RenderBlazor must stay fixed at each call site,
    /// because the renderer matches frames by them between renders. Renumbering one changes how its
    /// subtree is diffed.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxSection 布局分段");
        builder.AddComponentParameter(2, "Description", "用于定义页面的水平或垂直色块区域。它是通栏背景的载体，通常内部嵌套 SxPageBox 进行内容对齐。");
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\n\n");

        builder.OpenComponent<SxSection>(4);
        // No gutter and no padding, with Fill set on both wrappers, mean the page adds no spacing
        // of its own around the playground.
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
                box.AddComponentParameter(14, "ComponentName", "SxSection");
                box.AddComponentParameter(15, "BlazorPreview", RenderBlazor);
                box.AddComponentParameter(16, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(17, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(18, "CurrentCode", _currentCode);
                box.AddComponentParameter(19, "CodeLanguage", _codeLang);
                box.AddComponentParameter(20, "InspectorGroups", _inspectorGroups);
                // The callback is created with this page as its receiver, so the page re-renders
                // after HandleUpdate returns; that re-render is what carries an edit into the
                // preview.
                box.AddComponentParameter(21, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // Each item Id must match a case in HandleUpdate. The enum options are member names, so
        // the value sent back can be read again with Enum.Parse.
        _inspectorGroups = new List<PropertyResultGroup>
        {
            new PropertyResultGroup
            {
                Title = "分段配置",
                Properties = new List<PropertyItem>
                {
                    new PropertyItem { Id = "bg", Label = "背景色", Type = PropertyType.Color, Value = _background },
                    new PropertyItem { Id = "gutter", Label = "留白级别", Type = PropertyType.Enum, Value = _gutter.ToString(), Options = Enum.GetNames<ControlSize>().ToList() },
                    new PropertyItem { Id = "orientation", Label = "方向", Type = PropertyType.Enum, Value = _orientation.ToString(), Options = Enum.GetNames<Orientation>().ToList() },
                    new PropertyItem { Id = "bleed", Label = "强制出血 (Bleed)", Type = PropertyType.Bool, Value = _bleed }
                }
            }
        };

        // Filling the snippets here keeps the playground's code panes from being blank on the
        // first render.
        UpdateSnippets();
    }

    /// <summary>
    /// An unknown Id falls through the switch and only refreshes the snippets. A null value becomes
    /// an empty string for bg and the default member name for the two enums. Enum.Parse throws if
    /// the text names no member. For bleed, null becomes false, and a value that is not a bool
    /// fails the cast.
    /// </summary>
    private void HandleUpdate(PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            case "bg": _background = args.Value?.ToString() ?? ""; break;
            case "gutter": _gutter = Enum.Parse<ControlSize>(args.Value?.ToString() ?? "Medium"); break;
            case "orientation": _orientation = Enum.Parse<Orientation>(args.Value?.ToString() ?? "Horizontal"); break;
            case "bleed": _bleed = (bool)(args.Value ?? false); break;
        }
        UpdateSnippets();
    }

    /// <summary>
    /// A new delegate is built on each access. The nested lambdas read the fields when the fragment
    /// runs, not when it is created, so each render uses the latest values from HandleUpdate.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(22);
        builder.AddComponentParameter(23, "ContentMode", ArtboardContentMode.ViewportAware);
        builder.AddAttribute(24, "ChildContent", (RenderFragment)(artboard =>
        {
            artboard.OpenElement(25, "div");
            // The dashed, fixed-height frame makes the section's bounds visible inside the
            // artboard.
            artboard.AddAttribute(26, "style", "border: 1px dashed #ccc; width: 100%; height: 200px;");
            artboard.OpenComponent<SxSection>(27);
            artboard.AddComponentParameter(28, "Background", _background);
            artboard.AddComponentParameter(29, "GutterSize", _gutter);
            artboard.AddComponentParameter(30, "Orientation", _orientation);
            artboard.AddComponentParameter(31, "Bleed", _bleed);
            artboard.AddAttribute(32, "ChildContent", (RenderFragment)(content =>
            {
                content.AddMarkupContent(33, "<div style=\"display:flex; align-items:center; justify-content:center; width:100%; color: var(--sx-colorBrandForeground1); font-weight: bold;\">\n                    Section Content (Full Width Background)\n                </div>");
            }));
            artboard.CloseComponent();
            artboard.CloseElement();
        }));
        builder.CloseComponent();
    };

    private void UpdateSnippets()
    {
        _htmlSnippet = "<sx-section background=\"#f5f5f5\">Content</sx-section>";
        _currentCode = $"<SxSection Background=\"var(--sx-colorNeutralBackground2)\">Content</SxSection>";
    }
}

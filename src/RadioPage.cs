/*
 * Declares a routed Blazor page that builds its render tree by hand. It nests a header, section,
 * page box and component playground. The playground shows a live radio group and a property panel.
 * Edits in the panel return through HandleUpdate, which rewrites the orientation and disabled
 * fields. Because the callback's receiver is this page, the page then re-renders, and RenderBlazor
 * rebuilds the group from those fields. OnInitialized must fill the inspector groups and snippets
 * before the first render reads them.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using static BrinoRex.Blazor.Components.SxPropertyInspector;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxRadio")]
public class RadioPage : ComponentBase
{
    /// <summary>
    /// Starts equal to the first radio's Value, so that option is selected on first render;
    /// ValueChanged overwrites it when the viewer picks another.
    /// </summary>
    private string _value = "apple";
    private Orientation _orientation = Orientation.Horizontal;
    private bool _disabled = false;
    
    /// <summary>
    /// Replaced in OnInitialized; the empty list only covers the time before that runs.
    /// </summary>
    private List<PropertyResultGroup> _inspectorGroups = new();
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";
    private string _codeLang = "razor";

    /// <summary>
    /// Sequence numbers 0–21 here and 22–41 in RenderBlazor are fixed literals, unique across the
    /// page, so the renderer can diff frames between renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxRadio 单选框");
        builder.AddComponentParameter(2, "Description", "用于从一组互斥选项中选择一个。通常与 SxRadioGroup 配合使用。");
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\n\n");
        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(6, "Fill", true);
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(sectionBuilder =>
        {
            sectionBuilder.OpenComponent<SxPageBox>(8);
            sectionBuilder.AddComponentParameter(9, "Fill", true);
            sectionBuilder.AddComponentParameter(10, "PaddingSize", ControlSize.None);
            sectionBuilder.AddComponentParameter(11, "EnableSafeArea", false);
            sectionBuilder.AddAttribute(12, "ChildContent", (RenderFragment)(boxBuilder =>
            {
                boxBuilder.OpenComponent<SxComponentPlayground>(13);
                boxBuilder.AddComponentParameter(14, "ComponentName", "SxRadio");
                boxBuilder.AddComponentParameter(15, "BlazorPreview", RenderBlazor);
                boxBuilder.AddComponentParameter(16, "HtmlPreview", _htmlSnippet);
                boxBuilder.AddComponentParameter(17, "ConfigPreview", _configSnippet);
                boxBuilder.AddComponentParameter(18, "CurrentCode", _currentCode);
                boxBuilder.AddComponentParameter(19, "CodeLanguage", _codeLang);
                boxBuilder.AddComponentParameter(20, "InspectorGroups", _inspectorGroups);
                // A callback created with this as receiver makes the page re-render after
                // HandleUpdate returns, which pushes the new field values into the preview.
                boxBuilder.AddComponentParameter(21, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                boxBuilder.CloseComponent();
            }));
            sectionBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // Each item's initial Value is read from the backing field, so the panel opens matching
        // the preview.
        _inspectorGroups = new List<PropertyResultGroup>
        {
            new()
            {
                Title = "分组配置",
                Properties = new List<PropertyItem>
                {
                    new() { Id = "orientation", Label = "排列方向", Type = PropertyType.Select, Value = _orientation.ToString(), Options = Enum.GetNames<Orientation>().ToList() },
                    new() { Id = "disabled", Label = "禁用全组", Type = PropertyType.Toggle, Value = _disabled }
                }
            }
        };
        UpdateSnippets();
    }

    private void HandleUpdate(PropertyUpdateArgs args)
    {
        // Ids not listed here are ignored, and they still refresh the snippets.
        switch (args.Id)
        {
            // A null value falls back to Horizontal; Enum.Parse throws on any string that is not
            // an Orientation name.
            case "orientation": _orientation = Enum.Parse<Orientation>(args.Value?.ToString() ?? "Horizontal"); break;
            // A null value turns into false, which enables the whole group.
            case "disabled": _disabled = (bool?)args.Value ?? false; break;
        }
        UpdateSnippets();
    }

    /// <summary>
    /// An expression-bodied property, so each read yields a new delegate, and the fields are read
    /// when the fragment runs, not when it is created.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(22);
        builder.AddComponentParameter(23, "ContentMode", ArtboardContentMode.Fit);
        builder.AddAttribute(24, "ChildContent", (RenderFragment)(artboardBuilder =>
        {
            artboardBuilder.OpenComponent<SxRadioGroup<string>>(25);
            artboardBuilder.AddComponentParameter(26, "Orientation", _orientation);
            artboardBuilder.AddComponentParameter(27, "Disabled", _disabled);
            artboardBuilder.AddComponentParameter(28, "Value", _value);
            // Writing the chosen value back into _value keeps the selection across re-renders;
            // without it the group would snap back to the old Value.
            artboardBuilder.AddComponentParameter(29, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _value = value));
            artboardBuilder.AddAttribute(30, "ChildContent", (RenderFragment)(groupBuilder =>
            {
                groupBuilder.OpenComponent<SxRadio<string>>(31);
                groupBuilder.AddComponentParameter(32, "Value", "apple");
                groupBuilder.AddComponentParameter(33, "Label", "苹果");
                groupBuilder.CloseComponent();
                // Whitespace markup between radios keeps the same spacing as written markup would.
                groupBuilder.AddMarkupContent(34, "\n            ");
                groupBuilder.OpenComponent<SxRadio<string>>(35);
                groupBuilder.AddComponentParameter(36, "Value", "banana");
                groupBuilder.AddComponentParameter(37, "Label", "香蕉");
                groupBuilder.CloseComponent();
                groupBuilder.AddMarkupContent(38, "\n            ");
                groupBuilder.OpenComponent<SxRadio<string>>(39);
                groupBuilder.AddComponentParameter(40, "Value", "orange");
                groupBuilder.AddComponentParameter(41, "Label", "橙子");
                groupBuilder.CloseComponent();
            }));
            artboardBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Called after initialization and after every property update; it sets the HTML and code
    /// previews to fixed placeholder text whatever the current settings are.
    /// </summary>
    private void UpdateSnippets()
    {
        _htmlSnippet = "<!-- Snippet loading... -->";
        _currentCode = "<!-- Code loading... -->";
    }
}

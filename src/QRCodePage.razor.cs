/*
 * Renders a documentation page for the SxQRCode component inside a playground that receives two
 * fixed scenarios, a live preview, generated markup and property-inspector groups. OnInitialized
 * builds the inspector groups from the field defaults and computes the snippets before the first
 * render. Each inspector edit goes through HandleUpdate, which sets one field and rebuilds the
 * snippets. The event callback then re-renders the page, so the preview and code panel read the
 * new field values. The field defaults, the fallbacks in HandleUpdate and the default comparisons
 * in UpdateSnippets use the same values, so an attribute left at its default is left out of the
 * snippet.
 */
namespace BrinoRex.Workbench.Pages;

using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using BrinoRex.Blazor.Components;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Services;
using System.Collections.Generic;

[Route("/components/SxQRCode")]
public class QRCodePage : ComponentBase
{
    /// <summary>
    /// These defaults (160, black foreground, white background) are repeated as fallbacks in
    /// HandleUpdate and as "is default" tests in UpdateSnippets; changing one without the others
    /// makes the snippet show or hide attributes wrongly.
    /// </summary>
    private string _value = "https://qrcode-demo.example";
    private int _size = 160;
    private string _foreground = "#000000";
    private string _background = "#ffffff";
    private bool _disabled = false;

    // Base props
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Built once in OnInitialized; HandleUpdate never writes back into these items, so their Value
    /// entries keep the initial values.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();

    /// <summary>
    /// Recomputed by UpdateSnippets and read during rendering; each is empty until OnInitialized
    /// runs.
    /// </summary>
    private string _currentCode = "";
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _codeLang = "razor";

    /// <summary>
    /// Kept by hand to match RenderDefault; the preview is not generated from this text.
    /// </summary>
    private readonly string _defaultCode = @"
<SxQRCode Value=""https://qrcode-demo.example"" />".Trim();

    private readonly string _colorCode = @"
<SxQRCode Value=""hello"" ForegroundColor=""#222222"" BackgroundColor=""#f4f4f4"" />".Trim();

    /// <summary>
    /// Nests the playground inside a section and a page box; the playground gets its fragments and
    /// snippet strings again on every render, so field changes reach it without other wiring.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxQRCode 二维码");
        builder.AddComponentParameter(2, "Description", "将文本或 URL 转换为二维码。");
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
                boxBuilder.AddComponentParameter(14, "ComponentName", "SxQRCode");
                // These properties return a new fragment on each read, so every render passes
                // fragments that close over the current field values.
                boxBuilder.AddComponentParameter(15, "Showcase", RenderShowcase);
                boxBuilder.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                boxBuilder.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                boxBuilder.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                boxBuilder.AddComponentParameter(19, "CurrentCode", _currentCode);
                boxBuilder.AddComponentParameter(20, "CodeLanguage", _codeLang);
                boxBuilder.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // Because the receiver is this page, Blazor re-renders the page after HandleUpdate
                // returns, which pushes the rebuilt snippets to the playground.
                boxBuilder.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                boxBuilder.CloseComponent();
            }));
            sectionBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Runs before the first render, so the inspector and snippets are ready when BuildRenderTree
    /// first reads them.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new SxPropertyInspector.PropertyResultGroup
            {
                // The first group maps to SxQRCode's own parameters; its Ids must match the cases
                // in HandleUpdate.
                Title = "二维码配置",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new(){ Id = "value", Label = "内容 (Value)", Type = SxPropertyInspector.PropertyType.String, Value = _value },
                    new(){ Id = "size", Label = "尺寸 (Size)", Type = SxPropertyInspector.PropertyType.Int, Value = _size },
                    new(){ Id = "foreground", Label = "前景色 (Foreground)", Type = SxPropertyInspector.PropertyType.String, Value = _foreground },
                    new(){ Id = "background", Label = "背景色 (Background)", Type = SxPropertyInspector.PropertyType.String, Value = _background },
                    new(){ Id = "disabled", Label = "禁用 (Disabled)", Type = SxPropertyInspector.PropertyType.Bool, Value = _disabled }
                }
            },
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "基础属性 (继承)",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new(){ Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.String, Value = _id },
                    new(){ Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.String, Value = _class },
                    new(){ Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.String, Value = _style },
                    new(){ Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.String, Value = _title },
                    new(){ Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };

        // Without this call, the code panel would show an empty string until the first edit.
        UpdateSnippets();
    }

    /// <summary>
    /// Ids with no case, such as the read-only additionalAttributes entry, change no field but
    /// still rebuild the snippets.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            case "value": _value = args.Value?.ToString() ?? ""; break;
            // A null value falls back to 160. Other values go through Convert.ToInt32, so the
            // boxed string "200" becomes 200 and a non-numeric string throws FormatException.
            case "size": _size = Convert.ToInt32(args.Value ?? 160); break;
            case "foreground": _foreground = args.Value?.ToString() ?? "#000000"; break;
            case "background": _background = args.Value?.ToString() ?? "#ffffff"; break;
            // The direct cast needs a boxed bool; a value of any other type throws
            // InvalidCastException.
            case "disabled": _disabled = (bool)(args.Value ?? false); break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        UpdateSnippets();
    }

    /// <summary>
    /// Live preview: every SxQRCode parameter comes from the page fields, including empty Id,
    /// Class, Style and Title strings, so the preview mirrors the inspector exactly.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(0);
                builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.Viewport);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(childBuilder =>
        {
            childBuilder.OpenElement(3, "div");
            childBuilder.AddAttribute(4, "class", "sx-qrcode-preview");
            
            childBuilder.OpenComponent<SxQRCode>(5);
            childBuilder.AddComponentParameter(6, "Value", _value);
            childBuilder.AddComponentParameter(7, "Size", _size);
            childBuilder.AddComponentParameter(8, "ForegroundColor", _foreground);
            childBuilder.AddComponentParameter(9, "BackgroundColor", _background);
            childBuilder.AddComponentParameter(10, "Disabled", _disabled);
            childBuilder.AddComponentParameter(11, "Id", _id);
            childBuilder.AddComponentParameter(12, "Class", _class);
            childBuilder.AddComponentParameter(13, "Style", _style);
            childBuilder.AddComponentParameter(14, "Title", _title);
            childBuilder.CloseComponent();
            
            childBuilder.CloseElement();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Sequence numbers restart at 0 inside the child fragment because each RenderFragment keeps
    /// its own sequence space.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.ExtraLarge);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(childBuilder =>
        {
            // Each scenario pairs a fixed rendered effect with the static code string shown beside
            // it.
            childBuilder.OpenComponent<Workbench.Components.WorkbenchScenarioGroup>(0);
            childBuilder.AddComponentParameter(1, "Title", "默认二维码");
            childBuilder.AddComponentParameter(2, "Effect", RenderDefault);
            childBuilder.AddComponentParameter(3, "Code", _defaultCode);
            childBuilder.AddComponentParameter(4, "Language", "razor");
            childBuilder.CloseComponent();

            childBuilder.OpenComponent<Workbench.Components.WorkbenchScenarioGroup>(5);
            childBuilder.AddComponentParameter(6, "Title", "自定义颜色");
            childBuilder.AddComponentParameter(7, "Effect", RenderCustomColor);
            childBuilder.AddComponentParameter(8, "Code", _colorCode);
            childBuilder.AddComponentParameter(9, "Language", "razor");
            childBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Fixed scenario that does not follow the inspector; it shows the component with only Value
    /// set.
    /// </summary>
    private RenderFragment RenderDefault => builder =>
    {
        builder.OpenComponent<SxQRCode>(0);
        builder.AddComponentParameter(1, "Value", "https://qrcode-demo.example");
        builder.CloseComponent();
    };


    /// <summary>
    /// Fixed scenario whose colours must stay in step with _colorCode.
    /// </summary>
    private RenderFragment RenderCustomColor => builder =>
    {
        builder.OpenComponent<SxQRCode>(0);
        builder.AddComponentParameter(1, "Value", "hello");
        builder.AddComponentParameter(2, "ForegroundColor", "#222222");
        builder.AddComponentParameter(3, "BackgroundColor", "#f4f4f4");
        builder.CloseComponent();
    };


    private void UpdateSnippets()
    {
        // The comparison is exact, so a foreground typed as "#000" counts as non-default and is
        // emitted even though it names the same colour.
        string sizeAttr = _size != 160 ? $" Size=\"{_size}\"" : "";
        string foregroundAttr = _foreground != "#000000" ? $" ForegroundColor=\"{_foreground}\"" : "";
        string backgroundAttr = _background != "#ffffff" ? $" BackgroundColor=\"{_background}\"" : "";
        string disabledAttr = _disabled ? " Disabled=\"true\"" : "";
        string idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        string classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        string styleAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        string titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // Value is always emitted, even when empty, and the other attributes follow in a fixed
        // order no matter which was edited first.
        _currentCode = $@"<SxQRCode Value=""{_value}""{sizeAttr}{foregroundAttr}{backgroundAttr}{disabledAttr}{idAttr}{classAttr}{styleAttr}{titleAttr} />";
        // These two strings are constant and are reassigned on every call.
        _htmlSnippet = "<!-- HTML preview not available for SxQRCode -->";
        _configSnippet = "No additional config preview.";
    }
}

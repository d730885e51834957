/*
 * Builds a standalone demo page for SxRating, with two fixed examples and a live preview driven by
 * a property panel. Private fields hold the current rating settings. OnInitialized seeds the panel
 * groups from those fields and builds the first code snippet. When the panel reports a change,
 * HandleUpdate writes it into the matching field and rebuilds the snippet. The page then
 * re-renders, so the preview, which reads the same fields, and the shown code move together.
 * Clicking stars in the preview writes the new score back into the value field.
 */
using Microsoft.AspNetCore.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Showcase;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// SxRating 评分组件的独立演示页面
/// </summary>
[Route("/components/SxRating")]
public class RatingPage : ComponentBase
{
    /// <summary>
    /// Live settings for the preview rating; the panel edits them, and the preview and snippet both
    /// read them, so these start values are also what the panel first shows.
    /// </summary>
    private int _value = 3;
    private int _max = 5;
    private string _icon = "star";
    private bool _readOnly = false;
    private bool _disabled = false;

    /// <summary>
    /// Inherited base attributes start empty, and an empty string keeps the attribute out of the
    /// generated snippet.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Panel layout built once in OnInitialized; entry Ids must match the case labels in
    /// HandleUpdate, or edits to that entry are ignored.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();

    /// <summary>
    /// Text fields recomputed by UpdateSnippets and passed to the playground on every render.
    /// </summary>
    private string _currentCode = "";
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _codeLang = "razor";

    /// <summary>
    /// Fixed sample markup for the showcase; Trim drops the leading newline left by the verbatim
    /// string.
    /// </summary>
    private readonly string _basicCode = @"
<SxRating @bind-Value=""_rating"" />".Trim();

    private readonly string _readOnlyCode = @"
<SxRating Value=""4"" ReadOnly=""true"" />".Trim();

    /// <summary>
    /// Lays out header, section, page box and playground; each integer is a sequence number that
    /// Blazor's diffing uses to match frames between renders, so they must stay fixed for each
    /// position.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<BrinoRex.Blazor.Components.SxPageHeader>(0);
        __builder.AddComponentParameter(1, "Title", "SxRating 评分");
        __builder.AddComponentParameter(2, "Description", "用于内容星级评分。");
        __builder.CloseComponent();
        __builder.AddMarkupContent(3, "\n\n");
        __builder.OpenComponent<BrinoRex.Blazor.Components.SxSection>(4);
        __builder.AddComponentParameter(5,"GutterSize",ControlSize.Medium);
        __builder.AddComponentParameter(6, "Fill", true);
        __builder.AddAttribute(7, "ChildContent", (RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) =>
        {
            __builder2.OpenComponent<BrinoRex.Blazor.Components.SxPageBox>(8);
            __builder2.AddComponentParameter(9, "Fill", true);
            __builder2.AddComponentParameter(10, "PaddingSize", ControlSize.Medium);
            __builder2.AddComponentParameter(11, "EnableSafeArea", false);
            __builder2.AddAttribute(12, "ChildContent", (RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) =>
            {
                // The playground gets two render fragments plus the current snippet strings and
                // panel groups; because the strings are read at render time, a re-render after
                // UpdateSnippets shows the new code.
                __builder3.OpenComponent<BrinoRex.App.Components.SxComponentPlayground>(13);
                __builder3.AddComponentParameter(14, "ComponentName", "SxRating");
                __builder3.AddComponentParameter(15, "Showcase", this.RenderShowcase);
                __builder3.AddComponentParameter(16, "BlazorPreview", this.RenderBlazor);
                __builder3.AddComponentParameter(17, "HtmlPreview", this._htmlSnippet);
                __builder3.AddComponentParameter(18, "ConfigPreview", this._configSnippet);
                __builder3.AddComponentParameter(19, "CurrentCode", this._currentCode);
                __builder3.AddComponentParameter(20, "CodeLanguage", this._codeLang);
                __builder3.AddComponentParameter(21, "InspectorGroups", this._inspectorGroups);
                // The callback is created with this page as receiver, so after HandleUpdate
                // returns Blazor re-renders this page and the new field values reach the preview
                // and code view.
                __builder3.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs>((object)this, new Action<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs>(this.HandleUpdate)));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// Runs before the first render, so the panel and _currentCode are filled before the playground
    /// first draws.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups = new()
        {
            new()
            {
                // Each property's Value is copied from its field here, so the panel opens matching
                // the preview (icon "star", max 5, value 3, both flags off).
                Title = "外观配置",
                Properties = new()
                {
                    new() { Id = "icon", Label = "图标 (Icon)", Type = SxPropertyInspector.PropertyType.Text, Value = _icon },
                    new() { Id = "max", Label = "最大分值 (Max)", Type = SxPropertyInspector.PropertyType.Number, Value = _max }
                }
            },
            new()
            {
                Title = "状态配置",
                Properties = new()
                {
                    new() { Id = "value", Label = "当前分值 (Value)", Type = SxPropertyInspector.PropertyType.Number, Value = _value },
                    new() { Id = "readOnly", Label = "只读 (ReadOnly)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _readOnly },
                    new() { Id = "disabled", Label = "禁用 (Disabled)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _disabled }
                }
            },
            new()
            {
                Title = "基础属性 (继承)",
                Properties = new()
                {
                    new() { Id = "id",    Label = "Id",    Type = SxPropertyInspector.PropertyType.Text, Value = _id },
                    new() { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.Text, Value = _class },
                    new() { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.Text, Value = _style },
                    new() { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.Text, Value = _title },
                    new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.Text, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };

        // Without this call _currentCode would stay empty until the first panel edit.
        UpdateSnippets();
    }

    /// <summary>
    /// Maps one panel edit onto its field by Id; an Id with no case, such as the read-only
    /// additionalAttributes entry, changes nothing but still refreshes the snippets.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // A null text value falls back to "star", so clearing the icon field restores the
            // starting icon.
            case "icon":     _icon     = args.Value?.ToString() ?? "star"; break;
            // Convert.ToInt32 accepts any boxed numeric or numeric string, so a double 7.0 becomes
            // 7; a null max falls back to 5 but a null value falls back to 0.
            case "max":      _max      = Convert.ToInt32(args.Value ?? 5); break;
            case "value":    _value    = Convert.ToInt32(args.Value ?? 0); break;
            // The unboxing cast expects an actual bool from the Boolean editor; null counts as
            // false.
            case "readOnly": _readOnly = (bool)(args.Value ?? false); break;
            case "disabled": _disabled = (bool)(args.Value ?? false); break;
            case "id":       _id       = args.Value?.ToString() ?? ""; break;
            case "class":    _class    = args.Value?.ToString() ?? ""; break;
            case "style":    _style    = args.Value?.ToString() ?? ""; break;
            case "title":    _title    = args.Value?.ToString() ?? ""; break;
        }

        // Rebuilt after every edit so the code view always matches the fields the preview reads.
        UpdateSnippets();
    }

    /// <summary>
    /// A new fragment is built on each property read and reads the fields when it runs, so every
    /// render shows the latest settings.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<BrinoRex.Blazor.Components.SxArtboard>(23);
        builder.AddComponentParameter(24, "ContentMode", ArtboardContentMode.Centered);
        builder.AddAttribute(25, "ChildContent", (RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) =>
        {
            __builder2.OpenElement(26, "div");
            __builder2.AddAttribute(27, "class", "sx-rating-preview");
            __builder2.AddAttribute(28, "b-p0ahaa8gj2");
            // Every panel-driven field is passed, so the preview shows exactly what the snippet
            // describes.
            __builder2.OpenComponent<BrinoRex.Blazor.Components.SxRating>(29);
            __builder2.AddComponentParameter(30, "Max", this._max);
            __builder2.AddComponentParameter(31, "Icon", this._icon);
            __builder2.AddComponentParameter(32, "ReadOnly", this._readOnly);
            __builder2.AddComponentParameter(33, "Disabled", this._disabled);
            __builder2.AddComponentParameter(34, "Id", this._id);
            __builder2.AddComponentParameter(35, "Class", this._class);
            __builder2.AddComponentParameter(36, "Style", this._style);
            __builder2.AddComponentParameter(37, "Title", this._title);
            __builder2.AddComponentParameter(38, "Value", this._value);
            // Clicking a star in the preview stores the new score in _value, which gives the
            // preview two-way binding like the @bind-Value in the snippet.
            __builder2.AddComponentParameter(39, "ValueChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>((object)this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback((object)this, __value => this._value = __value, this._value)));
            __builder2.CloseComponent();
            __builder2.CloseElement();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Stacks the two fixed scenarios vertically, each pairing a rendered example with its matching
    /// sample code.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<BrinoRex.Blazor.Components.SxStack>(40);
        builder.AddComponentParameter(41, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(42, "Gap", ControlSize.Large);
        builder.AddAttribute(43, "ChildContent", (RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) =>
        {
            __builder2.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(44);
            __builder2.AddComponentParameter(45, "Title", "基础评分");
            __builder2.AddComponentParameter(46, "Effect", this.RenderBasic);
            __builder2.AddComponentParameter(47, "Code", this._basicCode);
            __builder2.AddComponentParameter(48, "Language", "razor");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(49, "\n            ");
            __builder2.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(50);
            __builder2.AddComponentParameter(51, "Title", "只读展示");
            __builder2.AddComponentParameter(52, "Effect", this.RenderReadOnly);
            __builder2.AddComponentParameter(53, "Code", this._readOnlyCode);
            __builder2.AddComponentParameter(54, "Language", "razor");
            __builder2.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Fixed example with score 3, independent of the panel fields; no ValueChanged is wired, so
    /// this page keeps no record of clicks on it.
    /// </summary>
    private RenderFragment RenderBasic => builder =>
    {
        builder.OpenComponent<BrinoRex.Blazor.Components.SxRating>(55);
        builder.AddComponentParameter(56, "Value", 3);
        builder.CloseComponent();
    };

    /// <summary>
    /// Fixed read-only example at score 4, matching _readOnlyCode.
    /// </summary>
    private RenderFragment RenderReadOnly => builder =>
    {
        builder.OpenComponent<BrinoRex.Blazor.Components.SxRating>(57);
        builder.AddComponentParameter(58, "Value", 4);
        builder.AddComponentParameter(59, "ReadOnly", true);
        builder.CloseComponent();
    };

    /// <summary>
    /// Builds the markup that reproduces the current preview, adding an attribute only when its
    /// field differs from the page's starting value.
    /// </summary>
    private void UpdateSnippets()
    {
        // Max and Icon are left out at their starting values 5 and "star"; for example max 10
        // gives " Max=\"10\"", while max 5 gives nothing.
        var maxStr = _max != 5 ? $" Max=\"{_max}\"" : "";
        var iconStr = _icon != "star" ? $" Icon=\"{_icon}\"" : "";
        var readonlyStr = _readOnly ? " ReadOnly=\"true\"" : "";
        var disabledStr = _disabled ? " Disabled=\"true\"" : "";
        // Text attributes appear only when non-empty, and their values are inserted as typed.
        var idStr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var classStr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var styleStr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var titleStr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";
        
        // Attributes always follow a fixed order; for example, max 10, icon "heart" and read-only
        // on give <SxRating @bind-Value="_value" Max="10" Icon="heart" ReadOnly="true" />.
        _currentCode = $"<SxRating @bind-Value=\"_value\"{maxStr}{iconStr}{readonlyStr}{disabledStr}{idStr}{classStr}{styleStr}{titleStr} />";
        // The HTML and config views get fixed placeholder text whatever the settings are.
        _htmlSnippet = "<!-- HTML preview not available for SxRating -->";
        _configSnippet = "No additional config preview.";
    }
}

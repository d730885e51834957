/*
 * Blazor workbench page for the SxSecurityCode component, with a header section and a full-height
 * playground. The playground shows two fixed scenarios, a live preview built from the page's
 * fields, a property inspector and generated code text. OnInitialized builds the inspector groups
 * from the initial field values and then the code snippets. Each inspector edit goes to
 * HandleUpdate, which changes one field and rebuilds the snippets; the next render passes those
 * fields and strings to the playground and the preview.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;
using BrinoRex.App.Components;
using System.Collections.Generic;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxSecurityCode")]
public partial class SxSecurityCodePage : ComponentBase
{
    /// <summary>
    /// Editable state shared by RenderBlazor and UpdateSnippets; _length starts at 6, the value
    /// UpdateSnippets leaves out of the generated code.
    /// </summary>
    private string _value = "";
    private int _length = 6;
    private bool _disabled;

    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Built once in OnInitialized; each item's Value is a copy of the field's value at that
    /// moment.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    
    /// <summary>
    /// Recomputed only by UpdateSnippets and passed to the playground as plain strings, so they
    /// show whatever the last UpdateSnippets call produced.
    /// </summary>
    private string _currentCode = "";
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _codeLang = "razor";

    /// <summary>
    /// The verbatim literal starts with a line break, which Trim removes so the displayed code
    /// begins at the tag; the text matches what RenderDefault renders.
    /// </summary>
    private readonly string _defaultCode = @"
<SxSecurityCode Length=""6"" />".Trim();

    private readonly string _shortCode = @"
<SxSecurityCode Length=""4"" />".Trim();

    /// <summary>
    /// Render tree written by hand: each RenderFragment lambda has its own sequence numbers
    /// starting at 0, and these must stay fixed per call site so the renderer can diff frames
    /// across renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        RenderFragment headerTexts = texts =>
        {
            texts.OpenComponent<SxTypography>(0);
            texts.AddComponentParameter(1, "Variant", TypographyVariant.Title1);
            // ChildContent is itself a RenderFragment, so the title text goes in through a nested
            // lambda with its own sequence space.
            texts.AddComponentParameter(2, "ChildContent", (RenderFragment)(t => t.AddMarkupContent(0, "SxSecurityCode 验证码")));
            texts.CloseComponent();
            // Whitespace markup between the two typography components, keeping the spacing a
            // .razor template would produce.
            texts.AddMarkupContent(3, "\n        ");
            texts.OpenComponent<SxTypography>(4);
            texts.AddComponentParameter(5, "Variant", TypographyVariant.Body1);
            texts.AddComponentParameter(6, "ChildContent", (RenderFragment)(t => t.AddMarkupContent(0, "用于 4-6 位验证码输入。")));
            texts.CloseComponent();
        };

        RenderFragment headerBox = box =>
        {
            box.OpenComponent<SxPageBox>(0);
            box.AddComponentParameter(1, "PaddingSize", ControlSize.Medium);
            box.AddComponentParameter(2, "ChildContent", headerTexts);
            box.CloseComponent();
        };

        RenderFragment playground = pg =>
        {
            pg.OpenComponent<SxComponentPlayground>(0);
            pg.AddComponentParameter(1, "ComponentName", "SxSecurityCode");
            pg.AddComponentParameter(2, "Showcase", RenderShowcase);
            pg.AddComponentParameter(3, "BlazorPreview", RenderBlazor);
            // These strings are read each time the fragment runs, so a re-render after
            // HandleUpdate passes the rebuilt snippets.
            pg.AddComponentParameter(4, "HtmlPreview", _htmlSnippet);
            pg.AddComponentParameter(5, "ConfigPreview", _configSnippet);
            pg.AddComponentParameter(6, "CurrentCode", _currentCode);
            pg.AddComponentParameter(7, "CodeLanguage", _codeLang);
            pg.AddComponentParameter(8, "InspectorGroups", _inspectorGroups);
            // The callback is bound to this component, so Blazor re-renders the page after
            // HandleUpdate returns, and the playground gets the new field and snippet values
            // without an explicit StateHasChanged.
            pg.AddComponentParameter(9, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
            pg.CloseComponent();
        };

        RenderFragment playgroundBox = box =>
        {
            box.OpenComponent<SxPageBox>(0);
            box.AddComponentParameter(1, "Fill", true);
            box.AddComponentParameter(2, "PaddingSize", ControlSize.None);
            box.AddComponentParameter(3, "EnableSafeArea", false);
            box.AddComponentParameter(4, "ChildContent", playground);
            box.CloseComponent();
        };

        __builder.OpenComponent<SxSection>(0);
        __builder.AddComponentParameter(1, "Background", "var(--sx-colorNeutralBackground2)");
        __builder.AddComponentParameter(2, "GutterSize", ControlSize.None);
        __builder.AddComponentParameter(3, "ChildContent", headerBox);
        __builder.CloseComponent();
        __builder.AddMarkupContent(4, "\n\n");
        __builder.OpenComponent<SxSection>(5);
        __builder.AddComponentParameter(6, "GutterSize", ControlSize.None);
        __builder.AddComponentParameter(7, "Fill", true);
        __builder.AddComponentParameter(8, "ChildContent", playgroundBox);
        __builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // Each item's Id must match a case label in HandleUpdate; an Id with no matching case,
        // such as the read-only additionalAttributes entry, changes no field.
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "验证码配置",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new SxPropertyInspector.PropertyItem { Id = "value", Label = "当前值 (Value)", Type = SxPropertyInspector.PropertyType.Text, Value = _value },
                    new SxPropertyInspector.PropertyItem { Id = "length", Label = "长度 (Length)", Type = SxPropertyInspector.PropertyType.Number, Value = _length },
                    new SxPropertyInspector.PropertyItem { Id = "disabled", Label = "禁用 (Disabled)", Type = SxPropertyInspector.PropertyType.Switch, Value = _disabled }
                }
            },
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "基础属性 (继承)",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new SxPropertyInspector.PropertyItem { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.Text, Value = _id },
                    new SxPropertyInspector.PropertyItem { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.Text, Value = _class },
                    new SxPropertyInspector.PropertyItem { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.Text, Value = _style },
                    new SxPropertyInspector.PropertyItem { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.Text, Value = _title },
                    new SxPropertyInspector.PropertyItem { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.Text, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };
        // Fills the snippet fields before the first render, so the playground never gets the
        // initial empty strings.
        UpdateSnippets();
    }

    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        // Ids that match no case leave every field unchanged, but the snippets are still rebuilt
        // below.
        switch (args.Id)
        {
            case "value": _value = args.Value?.ToString() ?? ""; break;
            // Convert.ToInt32 accepts any IConvertible, so a double 4.0 or the string "4" both
            // give 4; a null value falls back to 6.
            case "length": _length = Convert.ToInt32(args.Value ?? 6); break;
            // The direct cast needs the value to be a boxed bool; null becomes false.
            case "disabled": _disabled = (bool)(args.Value ?? false); break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        UpdateSnippets();
    }

    /// <summary>
    /// The property returns a new lambda on every access, and that lambda reads the fields when it
    /// runs, so the preview always shows the current inspector values.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "sx-security-code-preview");
        __builder.OpenComponent<SxSecurityCode>(2);
        __builder.AddComponentParameter(3, "Value", _value);
        __builder.AddComponentParameter(4, "Length", _length);
        __builder.AddComponentParameter(5, "Disabled", _disabled);
        __builder.AddComponentParameter(6, "Id", _id);
        __builder.AddComponentParameter(7, "Class", _class);
        __builder.AddComponentParameter(8, "Style", _style);
        __builder.AddComponentParameter(9, "Title", _title);
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Fixed examples that do not depend on inspector state; each group pairs a rendered effect
    /// with the literal code that produces it.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        RenderFragment scenarios = groups =>
        {
            groups.OpenComponent<WorkbenchScenarioGroup>(0);
            groups.AddComponentParameter(1, "Title", "6 位验证码");
            groups.AddComponentParameter(2, "Effect", RenderDefault);
            groups.AddComponentParameter(3, "Code", _defaultCode);
            groups.AddComponentParameter(4, "Language", "razor");
            groups.CloseComponent();
            groups.AddMarkupContent(5, "\n            ");
            groups.OpenComponent<WorkbenchScenarioGroup>(6);
            groups.AddComponentParameter(7, "Title", "4 位验证码");
            groups.AddComponentParameter(8, "Effect", RenderShort);
            groups.AddComponentParameter(9, "Code", _shortCode);
            groups.AddComponentParameter(10, "Language", "razor");
            groups.CloseComponent();
        };

        __builder.OpenComponent<SxStack>(0);
        __builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        __builder.AddComponentParameter(3, "ChildContent", scenarios);
        __builder.CloseComponent();
    };

    /// <summary>
    /// Renders the same markup as _defaultCode describes.
    /// </summary>
    private RenderFragment RenderDefault => __builder =>
    {
        __builder.OpenComponent<SxSecurityCode>(0);
        __builder.AddComponentParameter(1, "Length", 6);
        __builder.CloseComponent();
    };

    /// <summary>
    /// Renders the same markup as _shortCode describes.
    /// </summary>
    private RenderFragment RenderShort => __builder =>
    {
        __builder.OpenComponent<SxSecurityCode>(0);
        __builder.AddComponentParameter(1, "Length", 4);
        __builder.CloseComponent();
    };

    /// <summary>
    /// Builds the code text from the fields, adding an optional attribute only when its field
    /// differs from its default.
    /// </summary>
    private void UpdateSnippets()
    {
        // Length is left out at 6 so the output matches the default form; for example, 4 gives `
        // Length="4"`.
        var lengthAttr = _length != 6 ? $" Length=\"{_length}\"" : "";
        var disabledAttr = _disabled ? " Disabled=\"true\"" : "";
        // Empty strings add no attribute; other strings are inserted as they are, with no escaping
        // of quotes.
        var idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var styleAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";
        
        // Value is always written, even when empty; for example, _value "12", _length 4 and
        // _disabled true give `<SxSecurityCode Value="12" Length="4" Disabled="true" />`.
        _currentCode = $"<SxSecurityCode Value=\"{_value}\"{lengthAttr}{disabledAttr}{idAttr}{classAttr}{styleAttr}{titleAttr} />";
        // Fixed texts, since this page produces neither an HTML nor a config preview.
        _htmlSnippet = "<!-- HTML preview not available for SxSecurityCode -->";
        _configSnippet = "No additional config preview.";
    }
}

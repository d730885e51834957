/*
 * A documentation page for the presence badge, with its whole UI built by hand in BuildRenderTree.
 * The page keeps the badge's editable state in private fields. OnInitialized turns those fields
 * into inspector groups and fills the code snippets. When the inspector reports a change,
 * HandleUpdate writes it back to one field and calls UpdateSnippets again. The next render then
 * gives the playground a fresh live preview and fresh code. The showcase fragments do not use the
 * fields: they loop over every PresenceStatus value, once without the out-of-office mark and once
 * with it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using BrinoRex.App.Components;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxPresenceBadge")]
public class PresenceBadgePage : ComponentBase
{
    /// <summary>
    /// Available is the default here and also the one status that UpdateSnippets leaves out of the
    /// generated markup.
    /// </summary>
    private PresenceStatus _status = PresenceStatus.Available;
    private bool _ooo = false;

    /// <summary>
    /// An empty string in any of these four fields means UpdateSnippets leaves that attribute out
    /// of the generated code.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Built only once, in OnInitialized, from the field values at that moment. HandleUpdate
    /// changes the fields but not these group entries.
    /// </summary>
    private List<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// These three strings are written only by UpdateSnippets and are read on each render as
    /// playground parameters.
    /// </summary>
    private string _currentCode = "";
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _codeLang = "razor";

    /// <summary>
    /// Doubled quotes inside the verbatim literal become single quotes, and Trim drops the newline
    /// that follows the opening quote.
    /// </summary>
    private readonly string _statusCode = @"
<SxPresenceBadge Status=""PresenceStatus.Available"" />
<SxPresenceBadge Status=""PresenceStatus.Busy"" />".Trim();

    private readonly string _oooCode = @"
<SxPresenceBadge Status=""PresenceStatus.Away"" OutOfOffice=""true"" />".Trim();

    /// <summary>
    /// Each nested RenderFragment is its own frame. The page header, section, box and playground
    /// are rebuilt on every render, so each render passes the current snippet fields and state.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddAttribute(1, "Title", "SxPresenceBadge (在线状态徽标)");
        builder.AddAttribute(2, "Description", "用于展示用户在线状态的小型徽标。");
        builder.CloseComponent();

        builder.OpenComponent<SxSection>(3);
        builder.AddAttribute(4, "GutterSize", default(ControlSize));
        builder.AddAttribute(5, "Fill", true);
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(sectionBuilder =>
        {
            sectionBuilder.OpenComponent<SxPageBox>(7);
            sectionBuilder.AddAttribute(8, "Fill", true);
            sectionBuilder.AddAttribute(9, "PaddingSize", default(ControlSize));
            sectionBuilder.AddAttribute(10, "EnableSafeArea", false);
            sectionBuilder.AddAttribute(11, "ChildContent", (RenderFragment)(boxBuilder =>
            {
                boxBuilder.OpenComponent<SxComponentPlayground>(12);
                boxBuilder.AddAttribute(13, "ComponentName", "SxPresenceBadge");
                // RenderShowcase and RenderBlazor are properties that build a new delegate on each
                // access. The playground therefore receives fragments that read the fields at the
                // time they render.
                boxBuilder.AddAttribute(14, "Showcase", RenderShowcase);
                boxBuilder.AddAttribute(15, "BlazorPreview", RenderBlazor);
                boxBuilder.AddAttribute(16, "HtmlPreview", _htmlSnippet);
                boxBuilder.AddAttribute(17, "ConfigPreview", _configSnippet);
                boxBuilder.AddAttribute(18, "CurrentCode", _currentCode);
                boxBuilder.AddAttribute(19, "CodeLanguage", _codeLang);
                boxBuilder.AddAttribute(20, "InspectorGroups", _inspectorGroups);
                // The callback uses this page as its receiver, so Blazor re-renders the page after
                // HandleUpdate finishes. That re-render carries the updated fields and snippets
                // back into the playground.
                boxBuilder.AddAttribute(21, "OnPropertyUpdate",
                    EventCallback.Factory.Create<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                boxBuilder.CloseComponent();
            }));
            sectionBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Builds the live preview from the six current field values, inside an artboard in Offset
    /// content mode.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(0);
        builder.AddAttribute(1, "ContentMode", ArtboardContentMode.Offset);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(artboardBuilder =>
        {
            artboardBuilder.OpenElement(3, "div");
            artboardBuilder.AddAttribute(4, "class", "sx-presence-badge-preview");
            artboardBuilder.OpenComponent<SxPresenceBadge>(5);
            // Every field is passed through, even when it is empty. This differs from the
            // generated code, which leaves empty values out.
            artboardBuilder.AddAttribute(6, "Status", _status);
            artboardBuilder.AddAttribute(7, "OutOfOffice", _ooo);
            artboardBuilder.AddAttribute(8, "Id", _id);
            artboardBuilder.AddAttribute(9, "Class", _class);
            artboardBuilder.AddAttribute(10, "Style", _style);
            artboardBuilder.AddAttribute(11, "Title", _title);
            artboardBuilder.CloseComponent();
            artboardBuilder.CloseElement();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Stacks two scenario groups vertically. Each group pairs a rendered effect with a fixed razor
    /// snippet.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddAttribute(1, "Orientation", StackOrientation.Vertical);
        builder.AddAttribute(2, "Gap", ControlSize.Large);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(stackBuilder =>
        {
            stackBuilder.OpenComponent<WorkbenchScenarioGroup>(4);
            stackBuilder.AddAttribute(5, "Title", "各种状态");
            stackBuilder.AddAttribute(6, "Effect", RenderStatuses);
            stackBuilder.AddAttribute(7, "Code", _statusCode);
            stackBuilder.AddAttribute(8, "Language", "razor");
            stackBuilder.CloseComponent();

            stackBuilder.OpenComponent<WorkbenchScenarioGroup>(9);
            stackBuilder.AddAttribute(10, "Title", "不在办公室");
            stackBuilder.AddAttribute(11, "Effect", RenderOOO);
            stackBuilder.AddAttribute(12, "Code", _oooCode);
            stackBuilder.AddAttribute(13, "Language", "razor");
            stackBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Each inspector entry's Id must match a case label in HandleUpdate; otherwise edits to that
    /// entry are ignored.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups = new List<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup>
        {
            new()
            {
                Title = "配置",
                Properties = new()
                {
                    new()
                    {
                        Id = "status",
                        Label = "在线状态 (Status)",
                        Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Combobox,
                        Value = _status.ToString(),
                        Options = System.Enum.GetNames<PresenceStatus>().ToList()
                    },
                    new()
                    {
                        Id = "ooo",
                        Label = "不在办公室 (OOO)",
                        Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Boolean,
                        Value = _ooo
                    },
                }
            },
            new()
            {
                Title = "基础属性 (继承)",
                Properties = new()
                {
                    new() { Id = "id", Label = "Id", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Text, Value = _id },
                    new() { Id = "class", Label = "Class", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Text, Value = _class },
                    new() { Id = "style", Label = "Style", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Text, Value = _style },
                    new() { Id = "title", Label = "Title", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Text, Value = _title },
                    new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Text, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." },
                }
            }
        };
        // This call is needed so the very first render already shows the code for the initial
        // state, `<SxPresenceBadge />`.
        UpdateSnippets();
    }

    /// <summary>
    /// Sets exactly one field, chosen by the inspector's Id. Ids with no case, such as the
    /// read-only additionalAttributes, change nothing, but the snippets are still regenerated.
    /// </summary>
    private void HandleUpdate(BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            case "status":
                // A null value falls back to Available. A string that is not a member name makes
                // Enum.Parse throw.
                _status = Enum.Parse<PresenceStatus>(args.Value?.ToString() ?? nameof(PresenceStatus.Available)); break;
            case "ooo":
                // A null value counts as false. The cast assumes the Boolean editor sends a boxed
                // bool.
                _ooo = (bool)(args.Value ?? false); break;
            case "id":
                // A null value for any text property becomes the empty string, which later hides
                // that attribute in the generated code.
                _id = args.Value?.ToString() ?? ""; break;
            case "class":
                _class = args.Value?.ToString() ?? ""; break;
            case "style":
                _style = args.Value?.ToString() ?? ""; break;
            case "title":
                _title = args.Value?.ToString() ?? ""; break;
        }

        UpdateSnippets();
    }

    /// <summary>
    /// Renders one grid cell per PresenceStatus value. For example, an enum with five members gives
    /// five cells. The sequence numbers repeat on each pass of the loop because they mark source
    /// positions, not items.
    /// </summary>
    private RenderFragment RenderStatuses => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-presence-badge-grid");
        foreach (var status in Enum.GetValues<PresenceStatus>())
        {
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "sx-presence-badge-item");
            builder.OpenComponent<SxPresenceBadge>(4);
            builder.AddAttribute(5, "Status", status);
            builder.CloseComponent();
            builder.OpenComponent<SxTypography>(6);
            builder.AddAttribute(7, "Variant", TypographyVariant.Button);
            builder.AddAttribute(8, "ChildContent", (RenderFragment)(textBuilder =>
            {
                // Adding the enum value as content renders its member name as the label.
                textBuilder.AddContent(9, status);
            }));
            builder.CloseComponent();
            builder.CloseElement();
        }
        builder.CloseElement();
    };

    /// <summary>
    /// Same grid as RenderStatuses, except every badge has OutOfOffice set to true and every label
    /// has " (OOO)" added after the status name.
    /// </summary>
    private RenderFragment RenderOOO => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-presence-badge-grid");
        foreach (var status in Enum.GetValues<PresenceStatus>())
        {
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "sx-presence-badge-item");
            builder.OpenComponent<SxPresenceBadge>(4);
            builder.AddAttribute(5, "Status", status);
            builder.AddAttribute(6, "OutOfOffice", true);
            builder.CloseComponent();
            builder.OpenComponent<SxTypography>(7);
            builder.AddAttribute(8, "Variant", TypographyVariant.Button);
            builder.AddAttribute(9, "ChildContent", (RenderFragment)(textBuilder =>
            {
                textBuilder.AddContent(10, status);
                textBuilder.AddContent(11, " (OOO)");
            }));
            builder.CloseComponent();
            builder.CloseElement();
        }
        builder.CloseElement();
    };

    /// <summary>
    /// Builds each attribute only when it differs from the default, then joins them in a fixed
    /// order. For example, Busy, out-of-office on and Id "a" give `&lt;SxPresenceBadge
    /// Status="PresenceStatus.Busy" OutOfOffice="true" Id="a" /&gt;`.
    /// </summary>
    private void UpdateSnippets()
    {
        var statusAttr = _status != PresenceStatus.Available ? $" Status=\"PresenceStatus.{_status}\"" : "";
        var oooAttr = _ooo ? " OutOfOffice=\"true\"" : "";
        var idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var styleAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        _currentCode = $"<SxPresenceBadge{statusAttr}{oooAttr}{idAttr}{classAttr}{styleAttr}{titleAttr} />";
        // The HTML and config previews are fixed placeholder texts and never depend on the state.
        _htmlSnippet = "<!-- HTML preview not available for SxPresenceBadge -->";
        _configSnippet = "No additional config preview.";
    }
}

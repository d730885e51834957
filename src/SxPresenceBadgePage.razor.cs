/*
 * Builds a gallery page for the presence badge as a hand-written render tree. The page has a
 * header box and a playground that gets a static showcase, a live preview and a snippet. Status,
 * out-of-office, id, class, style and title are kept in fields. OnInitialized fills the property
 * inspector and the first snippet from those fields. Each inspector edit goes through
 * HandleUpdate, which stores the value and rebuilds the snippet before the page renders again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;
using static BrinoRex.Blazor.Components.SxPropertyInspector;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// The page is reached at this path. It has no parameters, so all of its state is local and starts
/// again each time the page is created.
/// </summary>
[Route("/components/SxPresenceBadge")]
public class SxPresenceBadgePage : ComponentBase
{
    /// <summary>
    /// The default is the enum's zero member, whichever member that is. The inspector shows this
    /// value at start.
    /// </summary>
    private PresenceStatus _status;
    private bool _ooo;

    /// <summary>
    /// Sequence numbers must stay constant for a given spot in the tree, because Blazor matches
    /// frames by them when it diffs. Reusing or renumbering them across branches changes how
    /// updates are applied.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxSection>(0);
        builder.AddComponentParameter(1, "Background", "var(--sx-colorNeutralBackground2)");
        builder.AddComponentParameter(2, "GutterSize", ControlSize.Small);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(4);
            section.AddComponentParameter(5, "PaddingSize", ControlSize.Large);
            section.AddAttribute(6, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxTypography>(7);
                box.AddComponentParameter(8, "Variant", TypographyVariant.Title);
                box.AddAttribute(9, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(10, "SxPresenceBadge (在线状态徽标)")));
                box.CloseComponent();
                box.AddMarkupContent(11, "\n        ");
                box.OpenComponent<SxTypography>(12);
                box.AddComponentParameter(13, "Variant", TypographyVariant.Body);
                box.AddAttribute(14, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(15, "用于展示用户在线状态的小型徽标。")));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(16, "\n\n");
        builder.OpenComponent<SxSection>(17);
        builder.AddComponentParameter(18, "GutterSize", ControlSize.Small);
        builder.AddComponentParameter(19, "Fill", true);
        builder.AddAttribute(20, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(21);
            section.AddComponentParameter(22, "Fill", true);
            section.AddComponentParameter(23, "PaddingSize", ControlSize.Small);
            section.AddComponentParameter(24, "EnableSafeArea", false);
            section.AddAttribute(25, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(26);
                box.AddComponentParameter(27, "ComponentName", "SxPresenceBadge");
                // RenderShowcase and RenderBlazor are properties that return a new delegate on
                // each access. The delegates read the fields when the playground renders them, not
                // when this line runs.
                box.AddComponentParameter(28, "Showcase", RenderShowcase);
                box.AddComponentParameter(29, "BlazorPreview", RenderBlazor);
                // These are plain strings, so they carry whatever UpdateSnippets last wrote.
                // UpdateSnippets must run before the next render, or the code panel lags one edit
                // behind.
                box.AddComponentParameter(30, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(31, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(32, "CurrentCode", _currentCode);
                box.AddComponentParameter(33, "CodeLanguage", _codeLang);
                box.AddComponentParameter(34, "InspectorGroups", _inspectorGroups);
                // Passing this as the receiver makes Blazor re-render the page after HandleUpdate
                // returns, and that re-render pushes the new field values into the preview.
                box.AddComponentParameter(35, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// The string fields declared further down already hold "" here, because field initializers run
    /// before OnInitialized. The inspector values are taken once, as a snapshot, and HandleUpdate
    /// does not write them back into these items.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups = new List<PropertyResultGroup>
        {
            new PropertyResultGroup { Title = "配置", Properties = new List<PropertyItem>
                {
                    new PropertyItem { Id = "status", Label = "在线状态 (Status)", Type = PropertyType.Enum, Value = _status.ToString(), Options = Enum.GetNames<PresenceStatus>().ToList() },
                    new PropertyItem { Id = "ooo", Label = "不在办公室 (OOO)", Type = PropertyType.Bool, Value = _ooo },
                }
            },
            new PropertyResultGroup { Title = "基础属性 (继承)", Properties = new List<PropertyItem>
                {
                    new PropertyItem { Id = "id", Label = "Id", Type = PropertyType.Text, Value = _id },
                    new PropertyItem { Id = "class", Label = "Class", Type = PropertyType.Text, Value = _class },
                    new PropertyItem { Id = "style", Label = "Style", Type = PropertyType.Text, Value = _style },
                    new PropertyItem { Id = "title", Label = "Title", Type = PropertyType.Text, Value = _title },
                    new PropertyItem { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = PropertyType.Text, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };

        // Without this call the code panel would stay empty until the first edit.
        UpdateSnippets();
    }

    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";
    private List<PropertyResultGroup> _inspectorGroups = new List<PropertyResultGroup>();
    /// <summary>
    /// Matches the inspector item ids exactly and is case-sensitive. Ids not listed, such as the
    /// read-only additionalAttributes, change nothing but still rebuild the snippet.
    /// </summary>
    private void HandleUpdate(PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // A null value falls back to "Available". Any other string must be an exact member
            // name, or Enum.Parse throws.
            case "status": _status = Enum.Parse<PresenceStatus>(args.Value?.ToString() ?? "Available"); break;
            // The value must be a boxed bool, because the cast unboxes it. Null is treated as
            // false.
            case "ooo": _ooo = (bool)(args.Value ?? false); break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        UpdateSnippets();
    }

    private RenderFragment RenderBlazor => builder =>
    {
        // The preview passes all six fields, including empty strings, while the snippet leaves out
        // empty attributes.
        builder.OpenElement(36, "div");
        builder.AddAttribute(37, "class", "sx-presence-badge-preview");
        builder.OpenComponent<SxPresenceBadge>(39);
        builder.AddComponentParameter(40, "Status", _status);
        builder.AddComponentParameter(41, "OutOfOffice", _ooo);
        builder.AddComponentParameter(42, "Id", _id);
        builder.AddComponentParameter(43, "Class", _class);
        builder.AddComponentParameter(44, "Style", _style);
        builder.AddComponentParameter(45, "Title", _title);
        builder.CloseComponent();
        builder.CloseElement();
    };

    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(46);
        builder.AddComponentParameter(47, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(48, "Gap", ControlSize.ExtraLarge);
        builder.AddAttribute(49, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<WorkbenchScenarioGroup>(50);
            stack.AddComponentParameter(51, "Title", "各种状态");
            stack.AddComponentParameter(52, "Effect", RenderStatuses);
            stack.AddComponentParameter(53, "Code", _statusCode);
            stack.AddComponentParameter(54, "Language", "razor");
            stack.CloseComponent();
            stack.AddMarkupContent(55, "\n            ");
            stack.OpenComponent<WorkbenchScenarioGroup>(56);
            stack.AddComponentParameter(57, "Title", "不在办公室");
            stack.AddComponentParameter(58, "Effect", RenderOOO);
            stack.AddComponentParameter(59, "Code", _oooCode);
            stack.AddComponentParameter(60, "Language", "razor");
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Draws one bordered item per enum member, in ascending order of the underlying values. Each
    /// item pairs a default badge with its member name as a caption.
    /// </summary>
    private RenderFragment RenderStatuses => builder =>
    {
        builder.OpenElement(61, "div");
        builder.AddAttribute(62, "class", "sx-presence-badge-grid");
        // Every iteration reuses the same sequence numbers, so Blazor diffs the items by position.
        // The enum list never changes, so the positions stay stable.
        foreach (var status in Enum.GetValues<PresenceStatus>())
        {
            builder.OpenElement(64, "div");
            builder.AddAttribute(65, "class", "sx-presence-badge-item");
            builder.OpenComponent<SxPresenceBadge>(67);
            builder.AddComponentParameter(68, "Status", status);
            builder.CloseComponent();
            builder.AddMarkupContent(69, "\n                    ");
            builder.OpenComponent<SxTypography>(70);
            builder.AddComponentParameter(71, "Variant", TypographyVariant.Caption);
            builder.AddAttribute(72, "ChildContent", (RenderFragment)(caption => caption.AddContent(73, status)));
            builder.CloseComponent();
            builder.CloseElement();
        }
        builder.CloseElement();
    };

    /// <summary>
    /// Same grid as RenderStatuses, but every badge has OutOfOffice set. The caption adds a suffix
    /// to the member name, so Away reads "Away (OOO)".
    /// </summary>
    private RenderFragment RenderOOO => builder =>
    {
        builder.OpenElement(74, "div");
        builder.AddAttribute(75, "class", "sx-presence-badge-grid");
        foreach (var status in Enum.GetValues<PresenceStatus>())
        {
            builder.OpenElement(77, "div");
            builder.AddAttribute(78, "class", "sx-presence-badge-item");
            builder.OpenComponent<SxPresenceBadge>(80);
            builder.AddComponentParameter(81, "Status", status);
            builder.AddComponentParameter(82, "OutOfOffice", true);
            builder.CloseComponent();
            builder.AddMarkupContent(83, "\n                    ");
            builder.OpenComponent<SxTypography>(84);
            builder.AddComponentParameter(85, "Variant", TypographyVariant.Caption);
            builder.AddAttribute(86, "ChildContent", (RenderFragment)(caption =>
            {
                caption.AddContent(87, status);
                caption.AddContent(88, " (OOO)");
            }));
            builder.CloseComponent();
            builder.CloseElement();
        }
        builder.CloseElement();
    };

    /// <summary>
    /// These are fixed sample snippets for the showcase groups. They are trimmed so the verbatim
    /// string's leading newline does not appear.
    /// </summary>
    private readonly string _statusCode = @"
<SxPresenceBadge Status=""PresenceStatus.Available"" />
<SxPresenceBadge Status=""PresenceStatus.Busy"" />".Trim();

    private readonly string _oooCode = @"
<SxPresenceBadge Status=""PresenceStatus.Away"" OutOfOffice=""true"" />".Trim();

    private string _currentCode = "";
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _codeLang = "razor";

    /// <summary>
    /// Builds the Razor tag from the current fields in a fixed attribute order: status,
    /// out-of-office, id, class, style, title. Unset values are left out.
    /// </summary>
    private void UpdateSnippets()
    {
        // Status is written only when it is not Available. For example, Busy with OOO on and id
        // "a" gives <SxPresenceBadge Status="PresenceStatus.Busy" OutOfOffice="true" Id="a" />,
        // and Available with nothing else set gives <SxPresenceBadge />.
        var statusAttr = _status != PresenceStatus.Available ? $" Status=\"PresenceStatus.{_status}\"" : "";
        var oooAttr = _ooo ? " OutOfOffice=\"true\"" : "";

        // Values go into the attribute text as they are, with no escaping. Typed quotes therefore
        // show up as written.
        var idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var styleAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        _currentCode = $"<SxPresenceBadge{statusAttr}{oooAttr}{idAttr}{classAttr}{styleAttr}{titleAttr} />";
        // The HTML and config panels are fixed text, and only the Razor snippet follows the
        // inspector.
        _htmlSnippet = "<!-- HTML preview not available for SxPresenceBadge -->";
        _configSnippet = "No additional config preview.";
    }
}
